/*
 * Declares the photogrammetry devices as subclasses of Device: camera interface, reference object,
 * scale and camera. Only the scale device adds members: a calibration date, an interval, two
 * integer ids and a length. The other three carry only base members.
 */
using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryCameraInterfaceDevice : Device
    {
        public PhotogrammetryCameraInterfaceDevice() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryReferenceObjectDevice : Device
    {
        public PhotogrammetryReferenceObjectDevice() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryScaleDevice : Device
    {
        [DataMember]
        public DateTime CalibrationDate { get; set; }

        /// <summary>
        /// TimeSpan serializes as an XML duration string, and a missing value reads as zero.
        /// </summary>
        [DataMember]
        public TimeSpan CalibrationInterval { get; set; }

        [DataMember]
        public int Id1 { get; set; }

        [DataMember]
        public int Id2 { get; set; }

        /// <summary>
        /// This is a double with no unit given, and a missing value reads as 0.
        /// </summary>
        [DataMember]
        public double Length { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryCameraDevice : Device
    {
        public PhotogrammetryCameraDevice() : base()
        {
        }
    }
}
