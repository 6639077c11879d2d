/*
 * Request contract with optional filters for listing devices: active and default flags, main
 * categories and type names.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class EnumerateDevicesRequest : OperationRequest
    {
        #region Public Properties

        /// <summary>
        /// Nullable, so a caller can leave the flag unset instead of forcing true or false.
        /// </summary>
        [DataMember]
        public bool? IsActiveFilter { get; set; }

        [DataMember]
        public bool? IsDefaultFilter { get; set; }

        [DataMember]
        public DeviceCategory[] MainCategoryFilter { get; set; }

        [DataMember]
        public string[] TypeFilter { get; set; }

        #endregion Public Properties
    }
}
