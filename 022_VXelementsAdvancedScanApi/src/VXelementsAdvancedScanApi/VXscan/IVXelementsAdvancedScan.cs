using System.Reflection;
using System.Runtime.InteropServices;

using VXelementsApi;

namespace VXelementsAdvancedScanApi.VXscan
{
    /// <summary>
    /// Provides access to scanning, the scan window and positioning targets.
    /// </summary>
    [Obfuscation(Exclude=true)]
    public interface IVXelementsAdvancedScan : VXelementsApi.VXscan.IVXscan
    {
        /// <summary>
        /// Fired when a new scan is ready for retrieval.
        /// </summary>
        VXelementsApi.VXevent ScanDataReadyEvent { get; }

        /// <summary>
        /// Hide scan window
        /// </summary>
        void HideScanWindow();

        /// <summary>
        /// Indicate if the scan window is visible
        /// </summary>
        bool IsScanWindowVisible { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Returns the collection of targets of interest.
        /// </summary>
        VXelementsApi.Types.IPositioningTargets[] Targets { get; }

        /// <summary>
        /// Starts the scanning process.
        /// </summary>
        void StartScan();

        /// <summary>
        /// Stops the current scan
        /// </summary>
        void StopScan();

        /// <summary>
        /// Resets the current scan setting by reset current scan data and frame registration.
        /// </summary>
        void ResetScan();

        #region UI

        /// <summary>
        /// Obtain or set scan window location
        /// </summary>
        System.Drawing.Point ScanWindowLocation { get; set; }

        /// <summary>
        /// Obtain or set scan window size
        /// </summary>
        System.Drawing.Size ScanWindowSize { get; set; }

        /// <summary>
        /// Show the vxelements advanced scan calibration window.
        /// </summary>
        void ShowCalibrationWindow();
        #endregion

    }
}
