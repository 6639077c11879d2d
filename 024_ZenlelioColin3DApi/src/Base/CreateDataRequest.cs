using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request to the create data operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class CreateDataRequest : Request
    {
        /// <summary>
        /// The type of the descriptor
        /// </summary>
        [DataMember]
        public string DescriptorType { get; set; }

        /// <summary>
        /// The number of instances to be created
        /// </summary>
        [DataMember]
        public int NumInstances { get; set; }
    }
}
