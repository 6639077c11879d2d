/*
 * One scanned line: its points, its probing direction, and a flag that marks the final line.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanScanLine
    {
        /// <summary>
        /// False unless set, so a producer must set it explicitly on the closing line.
        /// </summary>
        [DataMember]
        public bool IsLastLine 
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

        /// <summary>
        /// This is null when unset; null and an empty array are different states on the wire.
        /// </summary>
        [DataMember]
        public Vector3[] Vertices 
        { 
            get; 
            set; 
        }
    }
}
