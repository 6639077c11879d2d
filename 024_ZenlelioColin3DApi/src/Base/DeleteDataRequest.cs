using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request to the delete data operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class DeleteDataRequest : Request
    {
        /// <summary>
        /// The ids of the data to delete
        /// </summary>
        [DataMember]
        public string[] Ids { get; set; }
    }
}
