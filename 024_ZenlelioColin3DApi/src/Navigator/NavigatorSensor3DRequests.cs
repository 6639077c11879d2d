/*
 * Declares the request messages for the sensor's 3D work: running a measurement, calculating 3D
 * data, exporting, auto-exporting, importing and hardware diagnosis. Each class derives from the
 * base operation request and only adds data members, which the serializer fills by property name.
 * Classes with no members send nothing beyond the base fields. The descriptor properties use the
 * same Descriptor type that the matching responses return.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorCalculate3DDataRequest : OperationRequest
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        /// <summary>
        /// A sender that omits this member yields false, because bool members aren't required.
        /// </summary>
        [DataMember]
        public bool UseActiveDevices { get; set; }

        [DataMember]
        public ReferencePointsDescriptor ReferencePointsDescriptor { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class Navigator3DMeasurementRequest : OperationRequest
    {
        /// <summary>
        /// These three flags are independent. Nothing here rejects any combination, so every mix of
        /// values is sent as set.
        /// </summary>
        [DataMember]
        public bool Disable3DDataCalculation { get; set; }

        [DataMember]
        public bool EnableColorScan { get; set; }

        [DataMember]
        public bool EnableMarkerMeasurement { get; set; }

        [DataMember]
        public ReferencePointsDescriptor ReferencePointsDescriptor { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorAutoExport3DMeasurementRequest : OperationRequest
    {
        /// <summary>
        /// The data contract serializer does not run this constructor when it rebuilds an instance,
        /// so setup added here would not reach received requests.
        /// </summary>
        public NavigatorAutoExport3DMeasurementRequest() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorExport3DMeasurementRequest : OperationRequest
    {
        /// <summary>
        /// The path string passes through unchecked, and null or empty values serialize unchanged.
        /// </summary>
        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorHardwareDiagnosisRequest : OperationRequest
    {
        public NavigatorHardwareDiagnosisRequest() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorImport3DMeasurementRequest : OperationRequest
    {
        [DataMember]
        public bool Disable3DDataImport { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public bool ResetTransformation { get; set; }
    }
}
