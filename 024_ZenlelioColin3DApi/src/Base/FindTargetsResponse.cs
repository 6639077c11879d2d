/*
 * Response contract returning, as an array, the Descriptor entries of the target features that
 * were found.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class FindTargetsResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public Descriptor[] FoundTargetFeatureDescriptors { get; set; }

        #endregion Public Properties
    }
}
