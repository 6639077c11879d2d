using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    ///     This operation allows to restore the DeviceConfiguration.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class RestoreDevicesResponse : OperationResponse
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets the devices.
        /// </summary>
        /// <value>
        ///     The devices.
        /// </value>
        [DataMember]
        public Device[] Devices { get; set; }

        #endregion Public Properties
    }
}
