using System;
using System.Runtime.InteropServices;

// The native imager SDK as SelsaVex sees it: the records its callbacks hand over and the functions
// (Module1) that the wrapper calls. Strings are UTF-16 and null-terminated, read as char*. The
// library is "Velnonor3DImagerSdk"; stubs/Velnonor3DImagerSdk holds a simulated imager in its place.
namespace Velnonor3DImagerSdk
{
    /// <summary>
    /// The native device object; it is only ever handled through a pointer.
    /// </summary>
    internal struct Velnonor3DImager
    {
    }

    internal struct Point
    {
    }

    internal struct Points
    {
    }

    internal struct VelnonorPointCloud
    {
    }

    internal unsafe struct StringVector
    {
        public int Count;
        public char** Items;
    }

    internal unsafe struct Velnonor3DImagerStatus
    {
        public char* SerialNumber;
        public char* IPAddress;
        public char* LastCompensationTime;
        public char* ServerVersion;
        public bool HasRangeLasers;
        public int ImageWidth;
        public int ImageHeight;
        public float Temperature;
        public bool RangeLaserStatus;
        public bool SystemReady;
        public bool TemperatureStable;
        public ushort CompensationStatus;
    }

    internal unsafe struct Velnonor3DImagerCapabilities
    {
        public char* SerialNumber;
        public char* IPAddress;
        public char* LastCompensationTime;
        public char* ServerVersion;
        public bool HasRangeLasers;
        public int ImageWidth;
        public int ImageHeight;
        public int MinExposure;
        public int MaxExposure;
        public int MinIntensity;
        public int MaxIntensity;
        public ushort AvailableCameras;
    }

    /// <summary>
    /// One 8-bit grey frame, Width * Height bytes row by row.
    /// </summary>
    internal unsafe struct VelnonorImage
    {
        public ushort Camera;
        public int Width;
        public int Height;
        public byte* Pixels;
    }

    internal unsafe struct Velnonor3DImagerDiagnosticResult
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
        public char* LastCompensationTime;
        public char* ServerVersion;
        public StringVector LogFiles;
        public StringVector LogFileTimes;
    }

    internal unsafe struct LogFileResult
    {
        public bool FileFound;
        public char* LogFileName;
        public char* LogFileContents;
    }

    internal struct VelnonorCompensationResults
    {
        public bool Success;
        public bool Complete;
        public short Next;
    }

    internal struct VelnonorBeginCompensationResults
    {
        public bool Success;
        public int CompensationVersion;
    }

    internal unsafe struct VelnonorExposures
    {
        public int Count;
        public int* Exposures;
        public int* Intensities;
    }

    internal struct VelnonorSelfCalibrationCheckResults
    {
        public bool ValidCapture;
        public bool WithinTolerance;
    }

    /// <summary>
    /// The callbacks a device reports through, as function pointers, in this order.
    /// </summary>
    internal struct Callbacks
    {
        public IntPtr ErrorReceived;
        public IntPtr ImagerStatusRecieved;
        public IntPtr CapabilitiesRecieved;
        public IntPtr SnapImageReady;
        public IntPtr PointCloudReady;
        public IntPtr AcquisitionComplete;
        public IntPtr SetRangeIndicatorsComplete;
        public IntPtr DiagnosticComplete;
        public IntPtr LogFileReceived;
        public IntPtr AvailableDotPlateDataFilesComplete;
        public IntPtr AddDotPlateDataFileComplete;
        public IntPtr BeginCompensationComplete;
        public IntPtr RunCompensationPositionComplete;
        public IntPtr OptimalExposuresComplete;
        public IntPtr SelfCalibrationCheckComplete;
    }
}

namespace SelsaVex
{
    /// <summary>
    /// The native SDK functions. Each request returns at once; its answer comes later through the
    /// device's callbacks, on the device's own thread.
    /// </summary>
    internal static unsafe class Module1
    {
        private const string Sdk = "Velnonor3DImagerSdk";

        [DllImport(Sdk, EntryPoint = "Velnonor3DImager_delete")]
        internal static extern void delete(Velnonor3DImagerSdk.Velnonor3DImager* imager);

        /// <summary>
        /// Searches the network; each imager that answers is reported to imagerFound.
        /// </summary>
        [DllImport(Sdk)]
        internal static extern void FindVelnonor3DImagers(IntPtr imagerFound);

        [DllImport(Sdk)]
        internal static extern Velnonor3DImagerSdk.Velnonor3DImager* Velnonor3DImager_new(Velnonor3DImagerSdk.Callbacks* callbacks);

        [DllImport(Sdk)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool Velnonor3DImager_Connect(Velnonor3DImagerSdk.Velnonor3DImager* imager, char* name);

        [DllImport(Sdk)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool Velnonor3DImager_IsConnected(Velnonor3DImagerSdk.Velnonor3DImager* imager);

        [DllImport(Sdk)]
        internal static extern void Velnonor3DImager_GetCapabilities(Velnonor3DImagerSdk.Velnonor3DImager* imager);

        [DllImport(Sdk)]
        internal static extern void Velnonor3DImager_AvailableDotPlateDataFiles(Velnonor3DImagerSdk.Velnonor3DImager* imager);

        [DllImport(Sdk)]
        internal static extern void Velnonor3DImager_AddDotPlateDataFile(Velnonor3DImagerSdk.Velnonor3DImager* imager, char* path);

        [DllImport(Sdk)]
        internal static extern void Velnonor3DImager_SetRangeIndicators(Velnonor3DImagerSdk.Velnonor3DImager* imager, [MarshalAs(UnmanagedType.U1)] bool on);

        [DllImport(Sdk)]
        internal static extern void Velnonor3DImager_BeginCompensation(Velnonor3DImagerSdk.Velnonor3DImager* imager, char* dotPlateFilename, int cameraFocalLength);

        [DllImport(Sdk)]
        internal static extern void Velnonor3DImager_RunCompensationPosition(Velnonor3DImagerSdk.Velnonor3DImager* imager);

        [DllImport(Sdk)]
        internal static extern void Velnonor3DImager_GetSnapImage(Velnonor3DImagerSdk.Velnonor3DImager* imager, [MarshalAs(UnmanagedType.U1)] bool targets, int exposure, int intensity, ushort cameras);

        /// <summary>
        /// A native string as a managed one; a null pointer gives an empty string.
        /// </summary>
        internal static string ToManaged(char* s)
        {
            return s == null ? string.Empty : new string(s);
        }

        internal static string[] ToManaged(Velnonor3DImagerSdk.StringVector* v)
        {
            var list = new string[v->Count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = ToManaged(v->Items[i]);
            }
            return list;
        }
    }
}
