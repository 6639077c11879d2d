/*
 * A Fault that also names the offending argument, serialized alongside the base Message and Time.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class ArgumentFault : Fault
    {
        [DataMember]
        public string ArgumentName 
        { 
            get; 
            set; 
        }
    }
}
