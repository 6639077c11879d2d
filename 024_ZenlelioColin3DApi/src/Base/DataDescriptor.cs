/*
 * Common base for the data descriptors: it adds four ignore/hide flags to Descriptor and registers
 * the concrete descriptor subclasses with DataContractSerializer. Requests elsewhere declare
 * members as Descriptor or Descriptor[], so the runtime type only survives a round trip when it is
 * listed here.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    // Every subclass that may be sent where a base descriptor type is declared needs a KnownType
    // entry, or deserializing that object fails. A new descriptor type therefore needs a new line
    // in this list.
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    [KnownType(typeof(AlignmentDescriptor))]
    [KnownType(typeof(ImportedPointMeasurementDescriptor))]
    [KnownType(typeof(Imported3DMeasurementDescriptor))]
    [KnownType(typeof(Comet.Comet3DMeasurementDescriptor))]
    [KnownType(typeof(Comet.CometCalibrationMeasurementDescriptor))]
    [KnownType(typeof(Comet.CometHardwareDiagnosisDescriptor))]
    [KnownType(typeof(Comet.CometVerifyDescriptor))]
    [KnownType(typeof(Comet.CometCalibrationDescriptor))]
    [KnownType(typeof(Comet.CometVDI2634Descriptor))]
    [KnownType(typeof(Navigator.Navigator3DMeasurementDescriptor))]
    [KnownType(typeof(Navigator.NavigatorHardwareDiagnosisDescriptor))]
    [KnownType(typeof(Navigator.NavigatorVerifyDescriptor))]
    [KnownType(typeof(Navigator.NavigatorCalibrationDescriptor))]
    [KnownType(typeof(TScan.TScan3DMeasurementDescriptor))]
    [KnownType(typeof(TScan.TScanRawDataMeasurementDescriptor))]
    [KnownType(typeof(TScan.TScanScannerMeasurementDescriptor))]
    [KnownType(typeof(TScan.TScanTouchProbeMeasurementDescriptor))]
    [KnownType(typeof(TScan.TScanTouchProbeCalibrationDescriptor))]
    [KnownType(typeof(TScan.TScanTrackerInfieldCalibrationDescriptor))]
    [KnownType(typeof(ReferencePointsDescriptor))]
    [KnownType(typeof(ReferenceBarDescriptor))]
    [KnownType(typeof(ResultMeshDescriptor))]
    [KnownType(typeof(SurfaceProfileDescriptor))]
    [KnownType(typeof(WorkpieceDescriptor))]
    [KnownType(typeof(NominalFeatureDescriptor))]
    [KnownType(typeof(FeatureDataDescriptor))]
    [KnownType(typeof(FixtureDescriptor))]
    [KnownType(typeof(AdapterDescriptor))]
    [KnownType(typeof(PhotogrammetricImageDescriptor))]
    [KnownType(typeof(Photogrammetry.PhotogrammetryMeasurementDescriptor))]

    public class DataDescriptor : Descriptor
    {
        // This capability flag and its state flag, IsIgnored, are independent booleans, and this
        // class does not enforce any link between them.
        [DataMember]
        public bool IsIgnorable { get; set; }

        [DataMember]
        public bool IsIgnored { get; set; }

        // This pairs with IsHidden the same way IsIgnorable pairs with IsIgnored, and both default
        // to false when absent from the payload.
        [DataMember]
        public bool IsHideable { get; set; }

        [DataMember]
        public bool IsHidden { get; set; }
    }
}
