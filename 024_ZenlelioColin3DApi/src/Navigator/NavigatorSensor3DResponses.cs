/*
 * Declares the response messages paired with the sensor's 3D, settings, diagnosis and
 * calibration-file operations. Each derives from the base operation response. The ones that return
 * results add a Descriptor member, the settings response adds two switches, and the rest carry
 * only base members. Every class has an explicit parameterless constructor that only calls the
 * base one.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class Navigator3DMeasurementResponse : OperationResponse
    {
        /// <summary>
        /// The property is typed as the base Descriptor. A derived descriptor, such as the 3D
        /// measurement descriptor, round-trips only if the serializer has that type among its known
        /// types.
        /// </summary>
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        /// <summary>
        /// The serializer skips constructors when it creates instances, so a received response's
        /// values come only from the message.
        /// </summary>
        public Navigator3DMeasurementResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorAutoExport3DMeasurementResponse : OperationResponse
    {
        public NavigatorAutoExport3DMeasurementResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorCalculate3DDataResponse : OperationResponse
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        public NavigatorCalculate3DDataResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorExport3DMeasurementResponse : OperationResponse
    {
        public NavigatorExport3DMeasurementResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorExportCalibrationMeasurementResponse : OperationResponse
    {
        public NavigatorExportCalibrationMeasurementResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorGetSettingsResponse : OperationResponse
    {
        /// <summary>
        /// Both switches fall back to false if their element is missing from the message.
        /// </summary>
        [DataMember]
        public bool IsAudibleFeedbackForScannerMatchingInterruptedEnabled { get; set; }

        [DataMember]
        public bool IsPlaneClippingEnabled { get; set; }

        public NavigatorGetSettingsResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorHardwareDiagnosisResponse : OperationResponse
    {
        /// <summary>
        /// The element name comes from the property name. Renaming this or any other member changes
        /// what goes on the wire and breaks peers that expect the old name.
        /// </summary>
        [DataMember]
        public Descriptor HardwareDiagnosisDescriptor { get; set; }

        public NavigatorHardwareDiagnosisResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorImport3DMeasurementResponse : OperationResponse
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        public NavigatorImport3DMeasurementResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorImportCalibrationMeasurementResponse : OperationResponse
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        public NavigatorImportCalibrationMeasurementResponse() : base()
        {
        }
    }
}
