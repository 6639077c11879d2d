using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    ///     Instance Id.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GetInstanceIdResponse : Response
    {
        #region Public Properties

        /// <summary>
        ///     Gets the instance identifier of a running COLIN3D.
        /// </summary>
        [DataMember]
        public int InstanceId { get; set; }

        #endregion Public Properties
    }
}
