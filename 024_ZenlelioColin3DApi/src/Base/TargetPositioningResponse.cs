/*
 * Response contract returning the Descriptor of a nominal point group as its only member.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class TargetPositioningResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public Descriptor NominalPointGroupDescriptor { get; set; }

        #endregion Public Properties
    }
}
