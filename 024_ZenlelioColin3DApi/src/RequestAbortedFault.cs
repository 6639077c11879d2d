/*
 * A Fault that hands back the aborted Request as its payload, next to the base message and time.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")] 
    public class RequestAbortedFault : Fault
    {
        [DataMember]
        public Request AbortedRequest 
        { 
            get; 
            set; 
        }
    }
}
