/*
 * Declares the Comet data contracts: device descriptions, sensor and rotary properties, and
 * calibration, verification, VDI2634 and hardware-diagnosis results, plus the request and response
 * messages that carry them. Every type is a bag of auto-properties with no logic. Values travel
 * exactly as set, and nothing checks ranges, nulls or consistency between members.
 * DataContractSerializer maps each type under one shared contract namespace and uses property
 * names as element names, so those names and that namespace make up the wire contract. Results
 * nest: descriptor types and the sensor-status response wrap a CometCalibrationResults, sometimes
 * next to operation-specific results, while several responses return a Base.Descriptor instead.
 */
namespace Zenlelio.Colin3D.Api.Comet
{
    /// <summary>
    /// Callback payload that adds one number to the inherited CallbackData members. Nothing bounds
    /// AcquisitionQuality, so any double, including NaN or a negative value, is accepted and
    /// serialized as given.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometAcquisitionCallbackData : CallbackData
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AcquisitionQuality
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Name and Type of a rotary unit, both free strings. No DataMember here sets IsRequired, so a
    /// sender that omits either one leaves it null on the receiving side instead of causing an
    /// error.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryProperties
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Sensor description. Members without an Order are written in ordinal alphabetical order, and
    /// the declaration order here already matches it, so reordering the source does not change the
    /// XML. CometSensorDevice and CometCalibrationResults both use this type, so a change here
    /// alters both contracts.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometSensorProperties
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseName
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BaseType
        {
            get;
            set;
        }
        
        /// <summary>
        /// No unit is fixed for CameraResolution or FieldOfView. Both arrive as 0 when absent, and
        /// 0 cannot be told apart from a real zero.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CameraResolution
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FieldOfView
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// An absent TestDate deserializes as DateTime.MinValue and an absent WasSuccessful as false,
    /// so a receiver cannot tell a missing outcome from an explicit failure. MeasurementSeries is
    /// an unchecked int.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometVDI2634Results
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ArtifactTemperature
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MeasurementSeries
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TestDate
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WasSuccessful
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Pairs the calibration state with the VDI2634 outcome, and either member may be null. Each
    /// descriptor declares its own CalibrationResults rather than inheriting one.
    /// CometCalibrationResults therefore appears in five contracts: this one,
    /// CometCalibrationDescriptor, CometHardwareDiagnosisDescriptor, CometVerifyDescriptor and
    /// CometGetSensorStatusResponse. Changing it changes all five.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometVDI2634Descriptor : Zenlelio.Colin3D.Api.Base.ServiceResultDescriptor
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationResults CalibrationResults
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometVDI2634Results VDI2634Results
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// No due date is stored; a caller that wants one must add CalibrationInterval to
    /// CalibrationDate itself. DataContractSerializer writes the TimeSpan as an XML duration, so a
    /// 365-day interval goes over the wire as P365D. An omitted interval arrives as TimeSpan.Zero.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalibrationPlateDevice : Zenlelio.Colin3D.Api.Base.Device
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CalibrationDate
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan CalibrationInterval
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalibrationPlateType
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Adds only RotaryProperties to the inherited Device members. It is null when the sender omits
    /// it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryDevice : Zenlelio.Colin3D.Api.Base.Device
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometRotaryProperties RotaryProperties
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// CometPresetDevice and CometCanAdapterDevice add no members. On the wire only their data
    /// contract names set them apart from other Device subtypes, and those names come from the
    /// class names, so renaming either class changes its contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometPresetDevice : Zenlelio.Colin3D.Api.Base.Device
    {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCanAdapterDevice : Zenlelio.Colin3D.Api.Base.Device
    {
    }
    
    /// <summary>
    /// DataContractSerializer writes the inherited Device members first, then these members sorted
    /// ordinally by name rather than in declaration order: CalibrationPlateType,
    /// IsAdaptiveProjectionSupported, IsContrastMeasurementSupported, LastCalibrationDate,
    /// LastCalibrationPlate, SensorName, SensorProperties.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometSensorDevice : Zenlelio.Colin3D.Api.Base.Device
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastCalibrationDate
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastCalibrationPlate
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalibrationPlateType
        {
            get;
            set;
        }

        /// <summary>
        /// Obsolete only produces compiler warnings where code references the property.
        /// DataContractSerializer still writes and reads SensorName, and nothing here keeps it in
        /// step with SensorProperties.Name.
        /// </summary>
        [System.Obsolete("Use SensorProperties instead.")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SensorName
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometSensorProperties SensorProperties
        {
            get;
            set;
        }
        
        /// <summary>
        /// Both capability flags default to false, so a sender that omits them is read as
        /// supporting neither feature.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAdaptiveProjectionSupported
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsContrastMeasurementSupported
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// One quality figure. No code compares Value with Threshold or interprets UnitName, so
    /// deciding whether a value passes is up to the consumer. Both doubles are 0 when omitted.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalibrationQualityValue
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Threshold
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitName
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Value
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Calibration outcome shared by five contracts. Each Minimum/Maximum pair is two independent
    /// doubles: nothing rejects a Minimum above its Maximum, and an omitted pair arrives as 0 and
    /// 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalibrationResults
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CalibratedSensorTemperatureRangeMaximum
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CalibratedSensorTemperatureRangeMinimum
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CalibrationDate
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalibrationPlate
        {
            get;
            set;
        }
        
        /// <summary>
        /// These two members have the same types as CalibrationDate and CalibrationInterval on
        /// CometCalibrationPlateDevice, but nothing copies values between the two types.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CalibrationPlateCalibrationDate
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan CalibrationPlateCalibrationInterval
        {
            get;
            set;
        }
        
        /// <summary>
        /// Plate temperature and expansion coefficient are raw doubles. Nothing here applies the
        /// coefficient to any value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CalibrationPlateTemperature
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CalibrationPlateThermalExpansionCoefficient
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalibrationTemplateName
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EnvironmentTemperatureRangeMaximum
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EnvironmentTemperatureRangeMinimum
        {
            get;
            set;
        }
        
        /// <summary>
        /// ErrorMessage and WasSuccessful are set independently. Because no code links them, a
        /// result can carry WasSuccessful true with a non-null ErrorMessage, or false with a null
        /// one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FirstCalibration
        {
            get;
            set;
        }
        
        /// <summary>
        /// A deserialized Dictionary is built with the default string comparer, so key lookups are
        /// case-sensitive. A null dictionary is written as nil and comes back null, which is
        /// different from an empty one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, Zenlelio.Colin3D.Api.Base.Vector3> MeasurementVolume
        {
            get;
            set;
        }
        
        /// <summary>
        /// Keys are free strings. Each CometCalibrationQualityValue travels as set, and the
        /// case-sensitive lookup and null-versus-empty rule of MeasurementVolume apply here too.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, CometCalibrationQualityValue> QualityResults
        {
            get;
            set;
        }
        
        /// <summary>
        /// SensorName and SensorType stay on the wire despite Obsolete. Readers must cope with them
        /// being null when a sender fills only SensorProperties.
        /// </summary>
        [System.Obsolete("Use SensorProperties instead.")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SensorName
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometSensorProperties SensorProperties
        {
            get;
            set;
        }

        [System.Obsolete("Use SensorProperties instead.")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SensorType
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WasSuccessful
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Per-module diagnosis entry: free-text InfoText next to a CometHardwareDiagnosisStatus, with
    /// no code relating the two.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometHardwareDiagnosisModuleResult
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InfoText
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometHardwareDiagnosisStatus Status
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// ModuleResults is keyed by free strings, with case-sensitive lookup after deserialization.
    /// Nothing derives WasSuccessful from the module statuses, so the flag and the entries can
    /// disagree.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometHardwareDiagnosisResults
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, CometHardwareDiagnosisModuleResult> ModuleResults
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WasSuccessful
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Nothing links IsRemainingPreparationTimeValid to RemainingPreparationTime. The time is
    /// serialized even when the flag is false, and an omitted time arrives as TimeSpan.Zero.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometTemperatureInfo
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRemainingPreparationTimeValid
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan RemainingPreparationTime
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SensorTemperature
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Ordinal member ordering writes AvgDiff12 between AvgDiff1 and AvgDiff2, which is also the
    /// declaration order here. Position1 and Position2 may be null. No code compares any average
    /// with AvgThreshold.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometVerifyResults
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AvgDiff1
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AvgDiff12
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AvgDiff2
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AvgThreshold
        {
            get;
            set;
        }
        
        /// <summary>
        /// Same names as members of CometCalibrationResults but separate values; nothing copies
        /// between them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CalibrationPlateTemperature
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CalibrationPlateThermalExpansionCoefficient
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationPlatePosition Position1
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationPlatePosition Position2
        {
            get;
            set;
        }
        
        /// <summary>
        /// Like every DateTime here, VerifyDate is written with its DateTimeKind and arrives as
        /// DateTime.MinValue when omitted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime VerifyDate
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double VerifySensorTemperature
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WasSuccessful
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Wraps only CometCalibrationResults, which may be null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalibrationDescriptor : Zenlelio.Colin3D.Api.Base.ServiceResultDescriptor
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationResults CalibrationResults
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Carries the calibration state next to the module-by-module diagnosis, and either may be
    /// null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometHardwareDiagnosisDescriptor : Zenlelio.Colin3D.Api.Base.ServiceResultDescriptor
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationResults CalibrationResults
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometHardwareDiagnosisResults HardwareDiagnosisResults
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Pairs the calibration state with the verification outcome. The two objects are independent,
    /// so their plate temperatures and WasSuccessful flags can differ.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometVerifyDescriptor : Zenlelio.Colin3D.Api.Base.ServiceResultDescriptor
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationResults CalibrationResults
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometVerifyResults VerifyResults
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The four start/stop acquisition callback classes add no members. Only their contract names
    /// distinguish them from other Start/StopCallback subtypes on the wire.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class StartCometAcquisitionCallbackRequest : Zenlelio.Colin3D.Api.Base.StartCallbackRequest
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class StartCometAcquisitionCallbackResponse : Zenlelio.Colin3D.Api.Base.StartCallbackResponse
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class StopCometAcquisitionCallbackRequest : Zenlelio.Colin3D.Api.Base.StopCallbackRequest
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class StopCometAcquisitionCallbackResponse : Zenlelio.Colin3D.Api.Base.StopCallbackResponse
    {
    }

    /// <summary>
    /// MeasurementDescriptor is typed as Base.Descriptor. DataContractSerializer can write a
    /// subclass instance here only if that subclass is declared as a known type; otherwise
    /// serialization throws. The same rule applies to every Descriptor-typed member below.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class Comet3DMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor MeasurementDescriptor
        {
            get;
            set;
        }
    }

    /// <summary>
    /// No members of its own; it carries only the inherited OperationResponse members.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometAutoExport3DMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalculate3DDataResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor MeasurementDescriptor
        {
            get;
            set;
        }
    }

    /// <summary>
    /// RotaryCalibration is null when the sender omits it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalibrateRotaryAxisResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometRotaryCalibration RotaryCalibration
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalibrationCalculationResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor CalibrationDescriptor
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCalibrationMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor MeasurementDescriptor
        {
            get;
            set;
        }
    }

    /// <summary>
    /// MeasurementsAreValid defaults to false, so an omitted value reads the same as an invalid
    /// result. The same holds for the calibration variant below.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCheck3DMeasurementsResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MeasurementsAreValid
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometCheckCalibrationMeasurementsResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MeasurementsAreValid
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometExport3DMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometExportCalibrationMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }

    /// <summary>
    /// Both arrays may independently be null or empty, and nothing here relates their lengths. The
    /// response reuses the name NominalFeatureDescriptors, but no code ties its contents to the
    /// request's.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometFeatureExtractionRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor[] MeasurementDescriptors
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor[] NominalFeatureDescriptors
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometFeatureExtractionResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor[] NominalFeatureDescriptors
        {
            get;
            set;
        }
    }

    /// <summary>
    /// CalibrationPlatePositions may be null or empty; a null array is written as nil.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometGetCalibrationPositionsResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationPlatePosition[] CalibrationPlatePositions
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometGetSensorStatusRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
    }

    /// <summary>
    /// Returns calibration state and temperature information together. Either may be null when the
    /// sender omits it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometGetSensorStatusResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometCalibrationResults CalibrationResults
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometTemperatureInfo TemperatureInfo
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Ordinal ordering reverses the declaration order on the wire:
    /// IsAudibleFeedbackForRotarySequenceDoneEnabled, IsAudibleFeedbackForSensorReadyEnabled,
    /// IsPlaneClippingEnabled. All three read false when omitted.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometGetSettingsResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPlaneClippingEnabled
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAudibleFeedbackForSensorReadyEnabled
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAudibleFeedbackForRotarySequenceDoneEnabled
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometHardwareDiagnosisResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor HardwareDiagnosisDescriptor
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometHideCameraImageResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometImport3DMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor MeasurementDescriptor
        {
            get;
            set;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometImportCalibrationMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor MeasurementDescriptor
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Three arrays of different element types. Nothing here requires matching lengths, and any of
    /// them may be null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometMeasurementPositionsCalculationRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor[] NominalDataDescriptors
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor[] NominalFeatureDescriptors
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Point3D[] NominalPositions
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One Matrix4 per entry. Nothing here ties the count to the request's NominalPositions or
    /// descriptor arrays.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometMeasurementPositionsCalculationResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Matrix4[] MeasurementPositions
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A single Matrix4, null when the sender omits it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometPreAlignRotaryMeasurementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Matrix4 Transformation
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The rotary activation, deactivation and status request classes, and the activation and
    /// deactivation responses, add no members. They are distinguished only by contract name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryActivationRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryActivationResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryDeactivationRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryDeactivationResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryGetStatusRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryGetStatusResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometRotaryPosition Position
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Positions may be null or empty, and ordering within it is whatever the sender wrote.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotarySequenceResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CometRotaryPosition[] Positions
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Both movement responses carry only inherited members; nothing in these types enforces an
    /// order between starting a movement and waiting for it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryStartMovementResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometRotaryWaitUntilPositionIsReachedResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }
    
    /// <summary>
    /// Obsolete only affects compile-time references. The type is still a data contract and can be
    /// serialized and deserialized as before.
    /// </summary>
    [System.Obsolete("Use SelectFromPlanesRequest and SelectFromPlanesResponse instead.")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CometSelectFromRotaryAxisResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }
}
