/*
 * Response contract returning one SurfaceProfileDescriptor, in a property of the same name, on top
 * of OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class SurfaceComparisonResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public SurfaceProfileDescriptor SurfaceProfileDescriptor { get; set; }

        #endregion Public Properties
    }
}
