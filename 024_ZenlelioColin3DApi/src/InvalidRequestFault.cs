/*
 * A Fault that returns the rejected Request together with the name of the parameter that made it
 * invalid.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class InvalidRequestFault : Fault
    {
        /// <summary>
        /// A derived request round-trips only if its concrete type is known to the serializer, for
        /// example through the list on Request.
        /// </summary>
        [DataMember]
        public Request InvalidRequest 
        { 
            get; 
            set; 
        }

        [DataMember]
        public string ParameterName 
        { 
            get; 
            set; 
        }
    }
}
