using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The base descriptor contains basic information 
    /// that is also included in more detailed data descriptors.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    [KnownType(typeof(DataDescriptor))]
    [KnownType(typeof(GroupDescriptor))]
    public class Descriptor
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the data is selectable.
        /// </summary>
        /// <value><c>true</c> if this instance is selectable; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool IsSelectable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the data is selected
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets the Name of the data.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the parent.
        /// </summary>
        /// <value>The identifier of the parent.</value>
        [DataMember]
        public string ParentId { get; set; }
    }
}
