/*
 * A Fault that pairs an exception detail string with the failed Request. The request round-trips
 * only if its concrete type is known to the serializer.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class RequestFailedFault : Fault
    {
        [DataMember]
        public string ExceptionDetail 
        { 
            get; 
            set; 
        }

        [DataMember]
        public Request FailedRequest 
        { 
            get; 
            set; 
        }
    }
}
