using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A container for a 4x4 matrix
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class Matrix4
    {
        /// <summary>
        /// The X element of the first row in the matrix
        /// </summary>
        [DataMember]
        public double M00 { get; set; }

        /// <summary>
        /// The Y element of the first row in the matrix
        /// </summary>
        [DataMember]
        public double M01 { get; set; }

        /// <summary>
        /// The Z element of the first row in the matrix
        /// </summary>
        [DataMember]
        public double M02 { get; set; }

        /// <summary>
        ///  The W element of the first row in the matrix
        /// </summary>
        [DataMember]
        public double M03 { get; set; }

        /// <summary>
        /// The X component of the second row in the matrix
        /// </summary>
        [DataMember]
        public double M10 { get; set; }

        /// <summary>
        /// The Y component of the second row in the matrix
        /// </summary>
        [DataMember]
        public double M11 { get; set; }

        /// <summary>
        /// The Z component of the second row in the matrix
        /// </summary>
        [DataMember]
        public double M12 { get; set; }

        /// <summary>
        ///  The W element of the second row in the matrix
        /// </summary>
        [DataMember]
        public double M13 { get; set; }

        /// <summary>
        /// The X element of the third row in the matrix
        /// </summary>
        [DataMember]
        public double M20 { get; set; }

        /// <summary>
        /// The Y element of the third row in the matrix
        /// </summary>
        [DataMember]
        public double M21 { get; set; }

        /// <summary>
        /// The Z element of the third row in the matrix
        /// </summary>
        [DataMember]
        public double M22 { get; set; }

        /// <summary>
        ///  The W element of the third row in the matrix
        /// </summary>
        [DataMember]
        public double M23 { get; set; }

        /// <summary>
        /// The X element of the fourth row in the matrix
        /// </summary>
        [DataMember]
        public double M30 { get; set; }

        /// <summary>
        /// The Y element of the fourth row in the matrix
        /// </summary>
        [DataMember]
        public double M31 { get; set; }

        /// <summary>
        /// The Z element of the fourth row in the matrix
        /// </summary>
        [DataMember]
        public double M32 { get; set; }

        /// <summary>
        ///  The W element of the fourt row in the matrix
        /// </summary>
        [DataMember]
        public double M33 { get; set; }
    }
}
