/*
 * Request contract listing the source Descriptor entries that the size reduction applies to.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ReduceProjectSizeRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }

        #endregion Public Properties
    }
}
