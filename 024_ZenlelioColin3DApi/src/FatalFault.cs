/*
 * A Fault that adds an exception detail string, sent over the wire with the base Message and Time.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class FatalFault : Fault
    {
        [DataMember]
        public string ExceptionDetail 
        { 
            get; 
            set; 
        }
    }
}
