/*
 * These are plain parameter and record contracts for TScan measurements: scanner settings,
 * spherical target and touch probe thresholds, a service function name mapping, and a per-target
 * measurement record. Every member is an unvalidated auto-property, so any range, such as for the
 * percentage, is left to the code that reads them.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    /// <summary>
    /// TScan3DMeasurementRequestBase creates an instance of this class in its constructor, and also
    /// of the spherical targets and touch probe parameters below. A fresh request therefore carries
    /// zero-valued defaults here rather than null objects.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanScannerMeasurementParameters
    {
        [DataMember]
        public double ExposureTime 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The members mix float and double; a member's declared type is part of the serialized
        /// contract.
        /// </summary>
        [DataMember]
        public float MaxAOI 
        { 
            get; 
            set; 
        }

        [DataMember]
        public double MaxChordError 
        { 
            get; 
            set; 
        }

        [DataMember]
        public float MaxGap 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// When unset, this holds the enum's zero value.
        /// </summary>
        [DataMember]
        public TScanReflectionFilterType ReflectionFilterType 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// A whole-number percentage, though the int type allows any value, including negatives.
        /// </summary>
        [DataMember]
        public int ScanLineWidthPercentage 
        { 
            get; 
            set; 
        }
    }

    /// <summary>
    /// This maps a function name and its localized name to a request name, all plain strings that
    /// are null when unset.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanServiceFunction
    {
        [DataMember]
        public string FunctionName 
        { 
            get; 
            set; 
        }

        [DataMember]
        public string LocalizedFunctionName 
        { 
            get; 
            set; 
        }

        [DataMember]
        public string RequestName 
        { 
            get; 
            set; 
        }
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanSphericalTargetMeasurementData
    {
        /// <summary>
        /// A plain int identifier; nothing here prevents two records from sharing one.
        /// </summary>
        [DataMember]
        public int ID 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// This is false by default, so a record built without setting it reads as invalid.
        /// </summary>
        [DataMember]
        public bool IsValid 
        { 
            get; 
            set; 
        }

        [DataMember]
        public Vector3 Normal 
        { 
            get; 
            set; 
        }

        [DataMember]
        public Vector3 Vertex 
        { 
            get; 
            set; 
        }
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanSphericalTargetsMeasurementParameters
    {
        /// <summary>
        /// Like the touch probe parameters, this pairs a float deviation limit with an int time
        /// that has no stated unit.
        /// </summary>
        [DataMember]
        public float SphericalTargetsMaximumStandardDeviation 
        { 
            get; 
            set; 
        }

        [DataMember]
        public int SphericalTargetsMeasurementTime 
        { 
            get; 
            set; 
        }
    }

    /// <summary>
    /// This has the same shape as the spherical targets parameters, with member names prefixed so
    /// the two stay distinct.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTouchProbeMeasurementParameters
    {
        [DataMember]
        public float TouchProbeMaximumStandardDeviation 
        { 
            get; 
            set; 
        }

        [DataMember]
        public int TouchProbeMeasurementTime 
        { 
            get; 
            set; 
        }
    }
}
