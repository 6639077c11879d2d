/*
 * Declares the descriptor types the sensor returns. They are an infield calibration descriptor
 * wrapping a full results object, calibration-measurement and 3D-measurement data descriptors with
 * date, temperature and content flags, and three result descriptors with no members. Two types
 * derive from the data descriptor base and four from the service result descriptor base. Base
 * members serialize before each type's own members.
 */
using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorInfieldCalibrationDescriptor : ServiceResultDescriptor
    {
        /// <summary>
        /// This nested results object may be null, and null serializes as a nil element.
        /// </summary>
        [DataMember]
        public NavigatorInfieldCalibrationResults InfieldCalibrationResults { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorCalibrationMeasurementDescriptor : DataDescriptor
    {
        [DataMember]
        public DateTime MeasurementDate { get; set; }

        [DataMember]
        public NavigatorTemperatureInfo TemperatureInfo { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class Navigator3DMeasurementDescriptor : DataDescriptor
    {
        /// <summary>
        /// Both flags default to false, so a descriptor that lacks them reads as holding neither 3D
        /// nor texture data.
        /// </summary>
        [DataMember]
        public bool Has3DData { get; set; }

        [DataMember]
        public bool HasTextureData { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorCalibrationDescriptor : ServiceResultDescriptor
    {
        public NavigatorCalibrationDescriptor() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorHardwareDiagnosisDescriptor : ServiceResultDescriptor
    {
        public NavigatorHardwareDiagnosisDescriptor() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorVerifyDescriptor : ServiceResultDescriptor
    {
        public NavigatorVerifyDescriptor() : base()
        {
        }
    }
}
