/*
 * Measurement replies share TScan3DMeasurementResponseBase, which carries the descriptor array.
 * The standard and relocation responses add nothing and differ only by type.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScan3DMeasurementResponse : TScan3DMeasurementResponseBase
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScan3DMeasurementResponseBase : OperationResponse
    {
        /// <summary>
        /// This is null when unset, not an empty array, so readers see two distinct "no
        /// descriptors" states.
        /// </summary>
        [DataMember]
        public Descriptor[] MeasurementDescriptors 
        { 
            get; 
            set; 
        }
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScan3DRelocationMeasurementResponse : TScan3DMeasurementResponseBase
    {
    }
}
