using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the SetViewTransformation operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SetViewTransformationRequest : OperationRequest
    {
        /// <summary>
        /// The center position of the camera
        /// </summary>
        [DataMember]
        public Vector3 CenterPosition { get; set; }

        /// <summary>
        /// The eye postion of the camera
        /// </summary>
        [DataMember]
        public Vector3 EyePosition { get; set; }

        /// <summary>
        /// The field of view height of the camera
        /// </summary>
        [DataMember]
        public double FieldOfViewHeight { get; set; }

        /// <summary>
        /// The field of view width of the camera
        /// </summary>
        [DataMember]
        public double FieldOfViewWidth { get; set; }

        /// <summary>
        /// The up direction of the camera
        /// </summary>
        [DataMember]
        public Vector3 UpDirection { get; set; }

        /// <summary>
        /// The animation time for this operation
        /// </summary>
        [DataMember]
        public double AnimationTime { get; set; }
    }
}
