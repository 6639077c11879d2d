using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The group descriptor
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    [KnownType(typeof(AdaptersGroupDescriptor))]
    [KnownType(typeof(TargetsGroupDescriptor))]
    [KnownType(typeof(AlignmentsGroupDescriptor))]
    [KnownType(typeof(CalibrationDataGroupDescriptor))]
    [KnownType(typeof(CalibrationMeasurementsGroupDescriptor))]
    [KnownType(typeof(ComparisonsGroupDescriptor))]
    [KnownType(typeof(FeaturesGroupDescriptor))]
    [KnownType(typeof(FixturesGroupDescriptor))]
    [KnownType(typeof(MeasurementsGroupDescriptor))]
    [KnownType(typeof(ProtocolsGroupDescriptor))]
    [KnownType(typeof(ReferenceBarsGroupDescriptor))]
    [KnownType(typeof(ReferencePointsGroupDescriptor))]
    [KnownType(typeof(ResultDataGroupDescriptor))]
    [KnownType(typeof(ServiceResultsGroupDescriptor))]
    [KnownType(typeof(WorkpiecesGroupDescriptor))]
    [KnownType(typeof(PhotogrammetricImagesGroupDescriptor))]
    public class GroupDescriptor : Descriptor
    {
    }
}
