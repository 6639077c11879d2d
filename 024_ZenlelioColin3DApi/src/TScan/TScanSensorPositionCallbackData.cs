/*
 * A callback payload with the sensor pose as 4x4 matrices. The obsolete single Transformation is
 * still a DataMember, so it is sent alongside the array.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System;
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanSensorPositionCallbackData : CallbackData
    {
        /// <summary>
        /// Both are independent auto-properties, so the producer must set each one.
        /// </summary>
        [Obsolete("Use Transformations property instead. NOTE: Transformations[0] == Transformation")]
        [DataMember]
        public Matrix4 Transformation { get; set; }

        [DataMember]
        public Matrix4[] Transformations { get; set; }
    }
}
