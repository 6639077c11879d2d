/*
 * A callback payload for one touch probe reading: the measured point, the probing direction and a
 * validity flag.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTouchProbeDataAcquisitionCallbackData : CallbackData
    {
        /// <summary>
        /// This is false by default, so a payload built without setting it reads as invalid.
        /// </summary>
        [DataMember]
        public bool IsValid
        {
            get;
            set;
        }

        [DataMember]
        public Vector3 ProbingDirection
        {
            get;
            set;
        }

        [DataMember]
        public Vector3 Vertex
        {
            get;
            set;
        }
    }
}
