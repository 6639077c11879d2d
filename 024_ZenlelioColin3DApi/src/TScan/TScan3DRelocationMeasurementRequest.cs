/*
 * Serializable relocation request with no members of its own; everything it serializes comes from
 * TScan3DMeasurementRequestBase.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScan3DRelocationMeasurementRequest :
        TScan3DMeasurementRequestBase
    {
    }
}
