using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelsaVex
{
    /// <summary>
    /// The request side: each call is handed to the native device and returns at once. The answer
    /// comes back through the events, raised on the device's thread.
    /// </summary>
    public partial class Velnonor3DImager
    {
        /// <summary>
        /// Creates the native device and registers every callback with it. The delegates are held
        /// in delegateHandles until ReleaseResources frees them.
        /// </summary>
        public unsafe Velnonor3DImager()
        {
            delegateHandles = new List<GCHandle>();
            var callbacks = new Velnonor3DImagerSdk.Callbacks
            {
                ErrorReceived = Hold(new InternalErrorReceivedDelegate(errorReceived)),
                ImagerStatusRecieved = Hold(new InternalImagerStatusRecievedDelegate(imagerStatusRecieved)),
                CapabilitiesRecieved = Hold(new InternalImagerCapabilitiesRecieved(imagerCapabilitiesRecieved)),
                SnapImageReady = Hold(new InternalSnapImageReadyDelegate(snapImageReady)),
                PointCloudReady = Hold(new InternalPointCloudReadyDelegate(pointCloudReady)),
                AcquisitionComplete = Hold(new InternalAcquisitionCompleteDelegate(acquisitionComplete)),
                SetRangeIndicatorsComplete = Hold(new InternalSetRangeIndicatorsCompleteDelegate(setRangeIndicatorsComplete)),
                DiagnosticComplete = Hold(new InternalDiagnosticCompleteDelegate(diagnosticComplete)),
                LogFileReceived = Hold(new InternalLogFileReceivedDelegate(logFileReceived)),
                AvailableDotPlateDataFilesComplete = Hold(new InternalAvailableDotPlateDataFilesCompleteDelegate(availableDotPlateDataFilesComplete)),
                AddDotPlateDataFileComplete = Hold(new InternalAddDotPlateDataFileCompleteDelegate(addDotPlateDataFileComplete)),
                BeginCompensationComplete = Hold(new InternalBeginCompensationCompleteDelegate(beginCompensationComplete)),
                RunCompensationPositionComplete = Hold(new InternalRunCompensationPositionCompleteDelegate(runCompensationPositionComplete)),
                OptimalExposuresComplete = Hold(new InternalOptimalExposuresCompleteDelegate(optimalExposuresComplete)),
                SelfCalibrationCheckComplete = Hold(new InternalSelfCalibrationCheckCompleteDelegate(selfCalibrationCheckComplete)),
            };
            imager = Module1.Velnonor3DImager_new(&callbacks);
        }

        private IntPtr Hold(Delegate callback)
        {
            delegateHandles.Add(GCHandle.Alloc(callback));
            return Marshal.GetFunctionPointerForDelegate(callback);
        }

        /// <summary>
        /// The native pointer for the static imagerFound. Its delegate is made once and held by
        /// imagerFoundHandle for the life of the process.
        /// </summary>
        private static IntPtr ImagerFoundPointer
        {
            get
            {
                if (imagerFoundHandle == null)
                {
                    unsafe
                    {
                        imagerFoundHandle = GCHandle.Alloc(new InternalImagerFoundDelegate(imagerFound));
                    }
                }
                return Marshal.GetFunctionPointerForDelegate((Delegate)((GCHandle)imagerFoundHandle).Target);
            }
        }

        private unsafe void availableDotPlateDataFilesComplete(Velnonor3DImagerSdk.StringVector* platesList)
        {
            raise_AvailableDotPlatesRecieved(Module1.ToManaged(platesList));
        }

        /// <summary>
        /// Connects to the imager with this serial number or IP address. Returns whether it did.
        /// </summary>
        public unsafe bool Connect(string name)
        {
            fixed (char* n = name)
            {
                return Module1.Velnonor3DImager_Connect(imager, n);
            }
        }

        public unsafe bool IsConnected()
        {
            return Module1.Velnonor3DImager_IsConnected(imager);
        }

        /// <summary>
        /// Answered by CapabilitiesRecieved.
        /// </summary>
        public unsafe void GetCapabilities()
        {
            Module1.Velnonor3DImager_GetCapabilities(imager);
        }

        /// <summary>
        /// Answered by AvailableDotPlatesRecieved with the dot-plate files on the imager.
        /// </summary>
        public unsafe void AvailableDotPlateDataFiles()
        {
            Module1.Velnonor3DImager_AvailableDotPlateDataFiles(imager);
        }

        /// <summary>
        /// Uploads a dot-plate file (.fdp) from this machine. Answered by AddDotPlateFileComplete.
        /// </summary>
        public unsafe void AddDotPlateDataFile(string path)
        {
            fixed (char* p = path)
            {
                Module1.Velnonor3DImager_AddDotPlateDataFile(imager, p);
            }
        }

        /// <summary>
        /// Turns the range lasers on or off. Answered by SetRangeIndicatorsComplete with whether
        /// they are on.
        /// </summary>
        public unsafe void SetRangeIndicators(bool on)
        {
            Module1.Velnonor3DImager_SetRangeIndicators(imager, on);
        }

        /// <summary>
        /// Starts a compensation. Answered by BeginCompensationComplete.
        /// </summary>
        public unsafe void BeginCompensation(VelnonorCompensationParameters parameters)
        {
            fixed (char* plate = parameters.DotPlateFilename)
            {
                Module1.Velnonor3DImager_BeginCompensation(imager, plate, parameters.CameraFocalLength);
            }
        }

        /// <summary>
        /// Captures the current compensation position. Answered by RunCompensationPositionComplete.
        /// </summary>
        public unsafe void RunCompensationPosition()
        {
            Module1.Velnonor3DImager_RunCompensationPosition(imager);
        }

        /// <summary>
        /// Takes one frame from each of the cameras asked for. Answered by SnapImageRecieved for
        /// each frame, then ImageAcquisitionComplete.
        /// </summary>
        public unsafe void GetSnapImage(bool targets, int exposure, int intensity, Cameras cameras = Cameras.All)
        {
            Module1.Velnonor3DImager_GetSnapImage(imager, targets, exposure, intensity, (ushort)cameras);
        }
    }
}
