using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// Figures for the new mesh: edge lengths, error against the input mesh, triangle count.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class RemeshMeshResponse : OperationResponse
    {
        #region Public Properties

        /// <summary>
        ///     Average length of edges on result mesh after remeshing.
        /// </summary>
        [DataMember]
        public double AverageEdgeLength { get; set; }

        /// <summary>
        ///     Average error of result mesh after remeshing to input mesh.
        /// </summary>
        [DataMember]
        public double AverageError { get; set; }

        /// <summary>
        ///     Maximum length of edges on result mesh after remeshing.
        /// </summary>
        [DataMember]
        public double MaxEdgeLength { get; set; }

        /// <summary>
        ///     Maximum error of result mesh after remeshing to input mesh.
        /// </summary>
        [DataMember]
        public double MaxError { get; set; }

        /// <summary>
        ///     Number of triangles that are created as a result of remeshing.
        /// </summary>
        [DataMember]
        public int NumberOfTriangles { get; set; }

        #endregion Public Properties
    }
}
