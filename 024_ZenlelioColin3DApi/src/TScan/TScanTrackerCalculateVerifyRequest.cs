/*
 * Request passing an array of measurement Descriptors for a verify calculation; its response adds
 * no members.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerCalculateVerifyRequest :
        OperationRequest
    {
        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }
    }
}
