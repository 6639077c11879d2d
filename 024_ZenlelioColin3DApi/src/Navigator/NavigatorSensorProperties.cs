/*
 * Holds descriptive sensor properties as a data contract with no logic: names, types, serial
 * number, camera resolution and field of view. It is nested inside the infield calibration
 * results.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorSensorProperties
    {
        [DataMember]
        public string BaseName { get; set; }

        [DataMember]
        public string BaseType { get; set; }

        /// <summary>
        /// These are plain ints with no stated unit, and missing elements read as 0.
        /// </summary>
        [DataMember]
        public int CameraResolution { get; set; }

        [DataMember]
        public int FieldOfView { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string Type { get; set; }
    }
}
