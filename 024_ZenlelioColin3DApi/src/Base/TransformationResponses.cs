/*
 * Groups five transformation result contracts: apply, export and set add nothing to
 * OperationResponse, while get and import each return a Matrix4 Transformation; none of them
 * derives from MatchResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ApplyTransformationResponse : OperationResponse
    {
    }

    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ExportTransformationResponse : OperationResponse
    {
    }

    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GetTransformationResponse : OperationResponse
    {
        #region Public Properties

        /// <summary>
        /// Same name and type as MatchResponse.Transformation, but declared here because this class
        /// derives from OperationResponse, not MatchResponse.
        /// </summary>
        [DataMember]
        public Matrix4 Transformation { get; set; }

        #endregion Public Properties
    }

    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ImportTransformationResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public Matrix4 Transformation { get; set; }

        #endregion Public Properties
    }

    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class SetTransformationResponse : OperationResponse
    {
    }
}
