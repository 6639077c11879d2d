/*
 * Wraps a native Velnonor3DImagerSdk imager object behind managed events. Private callbacks
 * receive SDK structure pointers, build the matching managed wrapper from each, and raise the
 * corresponding public event, while protected raise_ methods let derived classes fire the same
 * events directly. Imager discovery is static: Find3DImagers hands ImagerFoundPointer to
 * Module1.FindVelnonor3DImagers, and found imagers are reported through the static ImagerFound
 * event that all instances share. Native memory and GC handles held by an instance are released in
 * ReleaseResources, which Dispose, Dispose(bool) and Destroy all reach, and a repeated release
 * does no harm because both are reset afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace SelsaVex
{
    public partial class Velnonor3DImager : IDisposable
    {
        /// <summary>
        /// Native SDK imager owned by this instance. ReleaseResources deletes it through
        /// Module1.delete and then sets it to null, so null means it is already released.
        /// </summary>
        private unsafe Velnonor3DImagerSdk.Velnonor3DImager *imager;
        private RotaryStage _stage;
        private static System.ValueType imagerFoundHandle;
        /// <summary>
        /// GC handles held by this instance. ReleaseResources frees every one and then empties the
        /// list, so a later release finds nothing left to free.
        /// </summary>
        private List<GCHandle> delegateHandles;
        /// <summary>
        /// Static, so every handler added here receives each imager that discovery reports,
        /// whichever instance it was added through.
        /// </summary>
        public static event SelsaVex.ImagerFoundDelegate ImagerFound; 
        protected static void raise_ImagerFound(Velnonor3DImagerStatus value0)
        {
            // Copying the delegate to a local before the null test means a subscriber removed on
            // another thread between the test and the call cannot cause a null invocation. Every
            // raise_ method and callback below follows the same pattern.
            var handler = ImagerFound;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.ErrorReceivedDelegate ErrorReceived; 
        protected void raise_ErrorReceived(string value0)
        {
            var handler = ErrorReceived;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.ImagerStatusRecievedDelegate ImagerStatusUpdate; 
        protected void raise_ImagerStatusUpdate(Velnonor3DImagerStatus value0)
        {
            var handler = ImagerStatusUpdate;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.ImagerCapabilitiesRecieved CapabilitiesRecieved; 
        protected void raise_CapabilitiesRecieved(Velnonor3DImagerCapabilities value0)
        {
            var handler = CapabilitiesRecieved;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.SnapImageReadyDelegate SnapImageRecieved; 
        protected void raise_SnapImageRecieved(VelnonorImage value0)
        {
            var handler = SnapImageRecieved;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.PointCloudReadyDelegate PointCloudRecieved; 
        protected void raise_PointCloudRecieved(VelnonorPointCloud value0)
        {
            var handler = PointCloudRecieved;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.AcquisitionCompleteDelegate ImageAcquisitionComplete; 
        protected void raise_ImageAcquisitionComplete()
        {
            var handler = ImageAcquisitionComplete;
            if (handler != null)
            {
                handler();
            }
        }
        public event SelsaVex.SetRangeIndicatorsCompleteDelegate SetRangeIndicatorsComplete; 
        protected void raise_SetRangeIndicatorsComplete(bool value0)
        {
            var handler = SetRangeIndicatorsComplete;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.DiagnosticCompleteDelegate DiagonosticComplete; 
        protected void raise_DiagonosticComplete(Velnonor3DImagerDiagnosticResult value0)
        {
            var handler = DiagonosticComplete;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.LogFileReceivedDelegate LogFileReceived; 
        protected void raise_LogFileReceived(LogFileResult value0)
        {
            var handler = LogFileReceived;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.AvailableDotPlateDataFilesCompleteDelegate AvailableDotPlatesRecieved; 
        protected void raise_AvailableDotPlatesRecieved(string[] value0)
        {
            var handler = AvailableDotPlatesRecieved;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.AddDotPlateDataFileCompleteDelegate AddDotPlateFileComplete; 
        protected void raise_AddDotPlateFileComplete(bool value0)
        {
            var handler = AddDotPlateFileComplete;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.BeginCompensationCompleteDelegate BeginCompensationComplete; 
        protected void raise_BeginCompensationComplete(VelnonorBeginCompensationResults value0)
        {
            var handler = BeginCompensationComplete;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.RunCompensationPositionCompleteDelegate RunCompensationPositionComplete; 
        protected void raise_RunCompensationPositionComplete(VelnonorCompensationResults value0)
        {
            var handler = RunCompensationPositionComplete;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.OptimalExposuresCompleteDelegate OptimalExposuresComplete; 
        protected void raise_OptimalExposuresComplete(VelnonorExposures value0)
        {
            var handler = OptimalExposuresComplete;
            if (handler != null)
            {
                handler(value0);
            }
        }
        public event SelsaVex.SelfCalibrationCheckCompleteDelegate SelfCalibrationCheckComplete; 
        protected void raise_SelfCalibrationCheckComplete(VelnonorSelfCalibrationCheckResults value0)
        {
            var handler = SelfCalibrationCheckComplete;
            if (handler != null)
            {
                handler(value0);
            }
        }
        /// <summary>
        /// Same effect as Dispose(true): native resources are released and the finalizer is
        /// suppressed.
        /// </summary>
        private void Destroy()
        {
            ReleaseResources();
            GC.SuppressFinalize(this);
        }
        private unsafe void ReleaseResources()
        {
            // The null check together with the reset below keeps the native object from being
            // deleted twice if release runs again.
            if (imager != null)
            {
                Module1.delete(imager);
                imager = null;
            }

            // Freeing comes before Clear so that no handle is dropped from the list while still
            // allocated.
            foreach (var handle in delegateHandles)
            {
                handle.Free();
            }
            delegateHandles.Clear();
        }
        /// <summary>
        /// Static, so discovery can run before any imager object exists.
        /// </summary>
        public static unsafe void Find3DImagers()
        {
            Module1.FindVelnonor3DImagers(ImagerFoundPointer);
        }
        public RotaryStage GetRotaryStage()
        {
            return _stage;
        }

        /// <summary>
        /// Static counterpart of the instance callbacks, matching the static ImagerFound event. It
        /// wraps the SDK status pointer in a managed Velnonor3DImagerStatus and raises the event;
        /// the wrapper is built even when nobody is subscribed.
        /// </summary>
        private static unsafe void imagerFound(Velnonor3DImagerSdk.Velnonor3DImagerStatus * ss)
        {
            var stat = new Velnonor3DImagerStatus(ss);
            var temp = ImagerFound;
            if (temp != null)
            {
                temp(stat);
            }
        }
        private unsafe void errorReceived(char * what)
        {
            // A null pointer becomes a null message. Otherwise String(char*) reads UTF-16
            // characters up to the first null terminator, so a pointer to "abc\0" yields "abc".
            var buff = what == null ? null :  new String(what);
            var temp = ErrorReceived;
            if (temp != null)
            {
                temp(buff);
            }
        }
        /// <summary>
        /// The status wrapper is built from the pointer inside the callback, while the SDK still
        /// holds that memory, and then passed to ImagerStatusUpdate.
        /// </summary>
        private unsafe void imagerStatusRecieved(Velnonor3DImagerSdk.Velnonor3DImagerStatus * ss)
        {
            var stat = new Velnonor3DImagerStatus(ss);
            var temp = ImagerStatusUpdate;
            if (temp != null)
            {
                temp(stat);
            }
        }
        /// <summary>
        /// Converts the SDK capabilities structure into its managed type before raising
        /// CapabilitiesRecieved.
        /// </summary>
        private unsafe void imagerCapabilitiesRecieved(Velnonor3DImagerSdk.Velnonor3DImagerCapabilities * c)
        {
            var cap = new Velnonor3DImagerCapabilities(c);
            var temp = CapabilitiesRecieved;
            if (temp != null)
            {
                temp(cap);
            }
        }
        /// <summary>
        /// Builds a managed VelnonorImage from the SDK image pointer and hands it to
        /// SnapImageRecieved.
        /// </summary>
        private unsafe void snapImageReady(Velnonor3DImagerSdk.VelnonorImage * img)
        {
            var image = new VelnonorImage(img);
            var temp = SnapImageRecieved;
            if (temp != null)
            {
                temp(image);
            }
        }
        /// <summary>
        /// Builds a managed VelnonorPointCloud from the SDK pointer and raises PointCloudRecieved
        /// with it.
        /// </summary>
        private unsafe void pointCloudReady(Velnonor3DImagerSdk.VelnonorPointCloud* pc)
        {
            var pointCloud = new VelnonorPointCloud(pc);
            var temp = PointCloudRecieved;
            if (temp != null)
            {
                temp(pointCloud);
            }
        }
        /// <summary>
        /// Carries no payload: the call itself is the signal that acquisition finished.
        /// </summary>
        private void acquisitionComplete()
        {
            var temp = ImageAcquisitionComplete;
            if (temp != null)
            {
                temp();
            }
        }
        /// <summary>
        /// Wraps the SDK diagnostic result for DiagonosticComplete, keeping the event's spelling as
        /// declared.
        /// </summary>
        private unsafe void diagnosticComplete(Velnonor3DImagerSdk.Velnonor3DImagerDiagnosticResult* result)
        {
            var res = new Velnonor3DImagerDiagnosticResult(result);
            var temp = DiagonosticComplete;
            if (temp != null)
            {
                temp(res);
            }
        }
        /// <summary>
        /// Converts the SDK log file result into LogFileResult for LogFileReceived subscribers.
        /// </summary>
        private unsafe void logFileReceived(Velnonor3DImagerSdk.LogFileResult* result)
        {
            var res = new LogFileResult(result);
            var temp = LogFileReceived;
            if (temp != null)
            {
                temp(res);
            }
        }
        /// <summary>
        /// Per-position compensation results are wrapped and forwarded to
        /// RunCompensationPositionComplete.
        /// </summary>
        private unsafe void runCompensationPositionComplete(Velnonor3DImagerSdk.VelnonorCompensationResults *result)
        {
            var res = new VelnonorCompensationResults(result);
            var temp = RunCompensationPositionComplete;
            if (temp != null)
            {
                temp(res);
            }
        }
        /// <summary>
        /// Wraps the result of starting compensation and raises BeginCompensationComplete.
        /// </summary>
        private unsafe void beginCompensationComplete(Velnonor3DImagerSdk.VelnonorBeginCompensationResults* result)
        {
            var res = new VelnonorBeginCompensationResults(result);
            var temp = BeginCompensationComplete;
            if (temp != null)
            {
                temp(res);
            }
        }
        /// <summary>
        /// The bool is forwarded unchanged to AddDotPlateFileComplete.
        /// </summary>
        private void addDotPlateDataFileComplete(bool result)
        {
            var temp = AddDotPlateFileComplete;
            if (temp != null)
            {
                temp(result);
            }
        }
        /// <summary>
        /// The bool arrives as rangeLightStatus and is passed unchanged to
        /// SetRangeIndicatorsComplete.
        /// </summary>
        private void setRangeIndicatorsComplete(bool rangeLightStatus)
        {
            var temp = SetRangeIndicatorsComplete;
            if (temp != null)
            {
                temp(rangeLightStatus);
            }
        }
        /// <summary>
        /// Converts the SDK exposure set into VelnonorExposures before raising
        /// OptimalExposuresComplete.
        /// </summary>
        private unsafe void optimalExposuresComplete(Velnonor3DImagerSdk.VelnonorExposures* exp)
        {
            var exposures = new VelnonorExposures(exp);
            var temp = OptimalExposuresComplete;
            if (temp != null)
            {
                temp(exposures);
            }
        }
        /// <summary>
        /// Wraps the SDK self-calibration check results and raises SelfCalibrationCheckComplete.
        /// </summary>
        private unsafe void selfCalibrationCheckComplete(Velnonor3DImagerSdk.VelnonorSelfCalibrationCheckResults* results)
        {
            var res = new VelnonorSelfCalibrationCheckResults(results);
            var temp = SelfCalibrationCheckComplete;
            if (temp != null)
            {
                temp(res);
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches release native resources. Only the disposing path also suppresses
            // finalization, because after an explicit dispose the finalizer has nothing left to
            // release.
            if (disposing)
            {
                ReleaseResources();
                GC.SuppressFinalize(this);
            }
            else
            {
                ReleaseResources();
            }
        }
        /// <summary>
        /// Public disposal entry. Dispose(true) deletes the native imager and frees every GC
        /// handle, and calling it again does nothing further because imager is null and the list is
        /// empty.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
