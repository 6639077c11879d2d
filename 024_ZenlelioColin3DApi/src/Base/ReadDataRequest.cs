using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request to the read data operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ReadDataRequest : Request
    {
        /// <summary>
        /// Filters the operation to only retrieve known data
        /// </summary>
        /// <value>The ids of the filter.</value>
        [DataMember]
        public string[] IdFilter { get; set; }

        /// <summary>
        /// Filters the operation to only retrieve selected data
        /// </summary>
        /// <value>The is selected filter.</value>
        [DataMember]
        public bool? IsSelectedFilter { get; set; }

        /// <summary>
        /// Filters the operation to only retrieve data with a specific name
        /// </summary>
        /// <value>The name filter.</value>
        [DataMember]
        public string[] NameFilter { get; set; }

        /// <summary>
        /// Filters the operation to only retrieve data with specific parent ids
        /// </summary>
        /// <value>The parent ids filter.</value>
        [DataMember]
        public string[] ParentIdFilter { get; set; }

        /// <summary>
        /// Forces the operation to retrieve data recursively for all or provided parent ids
        /// </summary>
        /// <value><c>true</c> if recursive; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool Recursive { get; set; }

        /// <summary>
        /// Filters the operation to only retrieve data of a type specified by a descriptor type
        /// </summary>
        /// <value>The type filter.</value>
        [DataMember]
        public string[] TypeFilter { get; set; }
    }
}
