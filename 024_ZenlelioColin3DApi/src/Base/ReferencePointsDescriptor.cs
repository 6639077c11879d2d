using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A reference points descriptor
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ReferencePointsDescriptor : DataDescriptor
    {
        /// <summary>
        /// The number of the reference points
        /// </summary>
        [DataMember]
        public int NumberOfPoints { get; set; }

        /// <summary>
        /// The number of coded points
        /// </summary>
        [DataMember]
        public int NumberOfCodedPoints { get; set; }
    }
}
