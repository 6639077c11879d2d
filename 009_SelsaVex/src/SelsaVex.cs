using System.Collections.Generic;


namespace SelsaVex
{
	///<Summary>
	/// AreaOfInterest  This represents a rectangle inside the camera image that is the visible portion that will be captured.
	///					The values in pixels
	///</Summary>
	public class AreaOfInterest
    {
        public int top;
        public int bottom;
        public int left;
        public int right;

        /// <summary>
        /// All four edges start at 0, which makes an empty area. This equals Zero under ==.
        /// </summary>
        public AreaOfInterest  ()
        {
            top = 0;
            bottom = 0;
            left = 0;
            right = 0;
        }
        /// <summary>
        /// Only == and != are overloaded. Equals and GetHashCode are not, so lists, dictionaries
        /// and Contains still compare areas by reference.
        /// </summary>
        public static bool operator== ( AreaOfInterest l, AreaOfInterest r)
	    {  
		    // Two nulls are equal, and a null on only one side is not equal, so a comparison
		    // such as aoi == null can be used as a null check.
		    if (ReferenceEquals(l, r)) return true;
		    if (ReferenceEquals(l, null) || ReferenceEquals(r, null)) return false;
		    return (l.top == r.top) && (l.left == r.left) && (l.bottom == r.bottom) && (l.right == r.right);
	    }
	
        public static bool operator!= ( AreaOfInterest l, AreaOfInterest r)
	    {  
		    // This calls the overloaded == above, so it keeps the same null handling for both
		    // operands.
		    return !(l == r) ;
	    }
        
        public static AreaOfInterest Zero
        {
            get
            {
                // Each read returns a new instance, so a caller that changes the returned area
                // does not change what later reads of Zero return.
                return new AreaOfInterest();
            }
        }

    } // public class AreaOfInterest
    
    public class CaptureMode
    {
        public int ID;
        public string Name;
        public CaptureMode(int id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    public class Velnonor3DImagerCapabilities
    {
        public string SerialNumber;  // Instrument Serial Number
        public string IPAddress;  // A single IP address for the instrument.  There can be more than one
        public string LastCompensationTime;  // The last time compensation was perfromed
        public string ServerVersion;  // This is the version of the Imager firmware/software
        public string RollbackVersion;  // This is the firmware version that the embedded server can use to rollback to.
        public bool HasRotaryStage;  // There is an Optional rotating stage, this must be true to respond with true to the optional rotary stage operations.
        public bool HasRangeLasers;  // InfiniteLasers
        public bool SupportsPointCloudAutoExposure;  // If the embedded server suggests exposure and intensity values that will be sufficient to capture all the visible  points in the scene
        public bool SupportsGetOptimalExposures;  // If the embedded server will suggest exposure and intensity settings that read all possible point cloud points
        public bool SupportsOptionalReturnValues;  // If we want to push ouce the logicle values of:,SystemReady,TemperatureStable,RangeLaserStatus,CompensationStatus
        public bool SupportsSelfCalibrationCheck;  // Older instruments do not have the self calibration software installed.  If this is not supported True will be returned.
        public int ImageWidth;  // The width of the Imager images.  By default this is usually 2048 but may be less.
        public int ImageHeight;  // The height of the Imager images.  By default this is usually 1536 but it may be less.
        public int MinExposure;  // The minimum exposure setting that is supported by the embedded server
        public int MaxExposure;  // The maximum Exposure setting that is supporte by the embedded server
        public int MinIntensity;  // The miniumum light intensity setting that is supported by the embedded server
        public int MaxIntensity;  // The maximum light intensity setting that is supported by the embedded server
        public Cameras AvailableCameras;
        public float RangeMaskMinimumZDefault;  // The default for range masking minimum z
        public float RangeMaskMaximumZDefault;  // The default for the range masking maximum z
        public List<CaptureMode> CaptureModes;  // Information about the Capture Modes that selects which detectors/cameras are used during capture
        public Velnonor3DImagerCapabilities()
        {
            string empty = "";

            SerialNumber = empty;
            IPAddress = empty;
            LastCompensationTime = empty;
            ServerVersion = empty;
            RollbackVersion = empty;
            HasRotaryStage = false;
            // This defaults to true here but to false in Velnonor3DImagerStatus, so the two
            // objects disagree until values are filled in.
            HasRangeLasers = true;
            SupportsPointCloudAutoExposure = true;
            SupportsGetOptimalExposures = false;
            SupportsOptionalReturnValues = false;
            SupportsSelfCalibrationCheck = false;
            // These defaults are the full image size. A smaller imager must overwrite them, or an
            // AreaOfInterest built from them can go past the real image.
            ImageWidth = 2048;
            ImageHeight = 1536;
            // Exposure defaults to 5..1000 and intensity to 5..100. Requested settings are
            // expected to fall inside these limits.
            MinExposure = 5;
            MaxExposure = 1000;
            MinIntensity = 5;
            MaxIntensity = 100;
            AvailableCameras = Cameras.Right;
            // The default range mask spans 250 units of z: 938.741 - 688.741 = 250.
            RangeMaskMinimumZDefault = 688.741f;
            RangeMaskMaximumZDefault = 938.741f;
            // The list always starts with one entry, ID 0 named "Default". Code that fills in the
            // real modes should clear it first or expect it to stay.
            CaptureModes = new List<CaptureMode>();            
            CaptureModes.Add(new CaptureMode(0, "Default"));
            
        }
        unsafe internal Velnonor3DImagerCapabilities(Velnonor3DImagerSdk.Velnonor3DImagerCapabilities* c) : this()
        {
            SerialNumber = Module1.ToManaged(c->SerialNumber);
            IPAddress = Module1.ToManaged(c->IPAddress);
            LastCompensationTime = Module1.ToManaged(c->LastCompensationTime);
            ServerVersion = Module1.ToManaged(c->ServerVersion);
            HasRangeLasers = c->HasRangeLasers;
            ImageWidth = c->ImageWidth;
            ImageHeight = c->ImageHeight;
            MinExposure = c->MinExposure;
            MaxExposure = c->MaxExposure;
            MinIntensity = c->MinIntensity;
            MaxIntensity = c->MaxIntensity;
            AvailableCameras = (Cameras)c->AvailableCameras;
        }
    }
    
    
    public class Velnonor3DImagerDiagnosticResult
    {
        public bool OverheatCamera;
        public bool OverheatProjector;
        public bool OverheatCPU;
        public bool OverheatLED;
        public bool CoolingFanFailure;
        public bool ExcessiveVibration;
        public bool AccuracyBad;
        public bool LedBurnedOut;
        public bool ProjectorFailedToConnect;
        public bool CameraFailedToConnect;
        public string LastCompensationTime;  //MM/dd/yyyy hour:minute:second
        public string ServerVersion;  // This is the version of the Imager firmware/software
        public List<string> LogFiles;  // List of filenames that are valid on the Imager that can be passed to get log files
        public List<string> LogFileTimes;  // Time for when the given file was amended
        
        public Velnonor3DImagerDiagnosticResult()
        {
            OverheatCamera = false;
            OverheatProjector = false;
            OverheatCPU = false;
            OverheatLED = false;
            CoolingFanFailure = false;
            ExcessiveVibration = false;
            AccuracyBad = false;
            LedBurnedOut = false;
            ProjectorFailedToConnect = false;
            CameraFailedToConnect = false;
            string empty = "";

            LastCompensationTime = empty;
            ServerVersion = empty;
            // Both lists start empty, never null, so callers can loop over them without a null
            // check.
            LogFiles = new List<string>();
            LogFileTimes = new List<string>();
        
        }
        unsafe internal Velnonor3DImagerDiagnosticResult(Velnonor3DImagerSdk.Velnonor3DImagerDiagnosticResult* r)
        {
            OverheatCamera = r->OverheatCamera;
            OverheatProjector = r->OverheatProjector;
            OverheatCPU = r->OverheatCPU;
            OverheatLED = r->OverheatLED;
            CoolingFanFailure = r->CoolingFanFailure;
            ExcessiveVibration = r->ExcessiveVibration;
            AccuracyBad = r->AccuracyBad;
            LedBurnedOut = r->LedBurnedOut;
            ProjectorFailedToConnect = r->ProjectorFailedToConnect;
            CameraFailedToConnect = r->CameraFailedToConnect;
            LastCompensationTime = Module1.ToManaged(r->LastCompensationTime);
            ServerVersion = Module1.ToManaged(r->ServerVersion);
            LogFiles = new List<string>(Module1.ToManaged(&r->LogFiles));
            LogFileTimes = new List<string>(Module1.ToManaged(&r->LogFileTimes));
        }

    }

    public class LogFileResult
    {
        public bool FileFound;
        public string LogFileName;
        public string LogFileContents;
        public LogFileResult()
        {
            // FileFound stays false and both strings stay empty unless a lookup sets them.
            FileFound = false;
            string empty = "";

            LogFileName = empty;
            LogFileContents = empty;
        }
        unsafe internal LogFileResult(Velnonor3DImagerSdk.LogFileResult* r)
        {
            FileFound = r->FileFound;
            LogFileName = Module1.ToManaged(r->LogFileName);
            LogFileContents = Module1.ToManaged(r->LogFileContents);
        }

    }

    
    public class Velnonor3DImagerStatus
    {
        public string SerialNumber;  // Instrument Serial Number
        public string IPAddress;  // A single IP address for the instrument.  There can be more than one
        public string LastCompensationTime;  // The last time compensation was perfromed
        public string ServerVersion;  // This is the version of the Imager firmware/software
        public bool HasRotaryStage;  // There is an Optional rotating stage, this must be true to respond with true to the optional rotary stage operations.
        public bool HasRangeLasers;  // These are the 3 lasers used to estimate the distance away
        public int ImageWidth;  // The width of the Imager images.  By default this is usually 2048 but may be less.
        public int ImageHeight;  // The height of the Imager images.  By default this is usually 1536 but it may be less.
        public float Temperature;  // Not used.
        public bool RangeLaserStatus;  // True if all 3 range lasers are on - if false then the laser markers for the 3 lasers are not visible
        public bool SystemReady;  // True if temp is stable and the positional compensation has been completed
        public bool TemperatureStable;  // True if digitizer  is at the same temperature it was when compensated
        public CompStatus CompensationStatus;  // Compensation Status, Good means compensation is good

        public Velnonor3DImagerStatus()
	    {
            this.SerialNumber = string.Empty;
            this.IPAddress = string.Empty;
            this.LastCompensationTime = string.Empty;
            this.ServerVersion = string.Empty;
            this.HasRotaryStage = false;
            this.HasRangeLasers = false;
            // A width and height of 0 mean no image size has been reported yet.
            this.ImageWidth = 0;
            this.ImageHeight = 0;
            this.Temperature = 0;
            this.RangeLaserStatus = false;
            this.SystemReady = false;
            this.TemperatureStable = false;
            // This reports Good before any status has been read, so a status that was never filled
            // in cannot be told apart from a real good compensation.
            this.CompensationStatus = CompStatus.Good; 
	    }
        unsafe internal Velnonor3DImagerStatus(Velnonor3DImagerSdk.Velnonor3DImagerStatus* s) : this()
        {
            this.SerialNumber = Module1.ToManaged(s->SerialNumber);
            this.IPAddress = Module1.ToManaged(s->IPAddress);
            this.LastCompensationTime = Module1.ToManaged(s->LastCompensationTime);
            this.ServerVersion = Module1.ToManaged(s->ServerVersion);
            this.HasRangeLasers = s->HasRangeLasers;
            this.ImageWidth = s->ImageWidth;
            this.ImageHeight = s->ImageHeight;
            this.Temperature = s->Temperature;
            this.RangeLaserStatus = s->RangeLaserStatus;
            this.SystemReady = s->SystemReady;
            this.TemperatureStable = s->TemperatureStable;
            this.CompensationStatus = (CompStatus)s->CompensationStatus;
        }
    }
    public class Point
    {
	    /// <summary>
	    /// This holds a raw pointer, so any code that reads it must be compiled with unsafe
	    /// enabled.
	    /// </summary>
	    unsafe internal Velnonor3DImagerSdk.Point* pt;
	
        unsafe internal Point(Velnonor3DImagerSdk.Point* p)
	    {
            pt = p;
	    }
    }
        
    public class Points
    {
        internal VelnonorPointCloud pc;
        /// <summary>
        /// The point cloud is stored together with the raw Points pointer it came with.
        /// </summary>
        unsafe internal Velnonor3DImagerSdk.Points* pts;
        unsafe internal Points(VelnonorPointCloud fpc, Velnonor3DImagerSdk.Points* p)
	    {
            pc = fpc;
            pts = p;
	    }
    }
    
  
    public class Utilities 
    {
    }

    public class VelnonorExposures
    {
        int[] exposures;
        int[] intensities;

        unsafe internal VelnonorExposures(Velnonor3DImagerSdk.VelnonorExposures* e)
        {
            exposures = new int[e->Count];
            intensities = new int[e->Count];
            for (int i = 0; i < e->Count; i++)
            {
                exposures[i] = e->Exposures[i];
                intensities[i] = e->Intensities[i];
            }
        }

        public int[] GetExposures()
        {
            // This returns the array itself, not a copy, so changes the caller makes to it are
            // seen by this object.
            return exposures;
        }
        public int[] GetIntensities()
        {
            // This returns the array itself, not a copy, the same as GetExposures.
            return intensities;
        }
    }
}
