using System;
using System.Reflection;
using VXelementsApi.VXprobe;
using VXelementsApi.VXscan;
using VXelementsApi.VXshot;
using VXelementsApi.VXtrack;
using VXelementsApi.Types;
using VXelementsApi.Tracker;
using VXelementsApi.VXremote;


namespace VXelementsApi
{
    [Obfuscation(Exclude = true)]
    public interface IVXelements
    {   
        #region Inner Types
        [Obfuscation(Exclude = true)]
        public enum GuiProperty
        {
            LeftPanel,
            RightPanel,
            StatusStrip,
            MenuStrip,
            ToolBar,
            Border,
            TopMost,
            WindowState
        }
        [Obfuscation(Exclude = true)]
        public enum DisplayOptions
        {
            Texture,
            DistanceMeter
        }
        [Obfuscation(Exclude = true)]
        public enum NavigationMode
        {
            VXelements = 0,
            Syrevex = 1,
            Rapidform = 4,
            PolyWorks = 3,
            Catia = 2,
        }
        #endregion

        #region Properties

        /// <summary>
        /// Version of this client API; a running instance must execute at least this version.
        /// </summary>
        const int ApiVersion = 7;

        /// <summary>
        /// Version of the API the running instance is built with.
        /// </summary>
        int ExecutingApiVersion { get; }

        /// <summary>
        /// check if the scanning mode is supported by the current license and the connected hardware;
        /// </summary>
        bool IsScanningSupported { get; }
        /// <summary>
        /// check if the probing mode is supported by the current license and the connected hardware;
        /// </summary>
        bool IsProbingSupported { get; }
        /// <summary>
        /// check if the shooting mode is supported by the current license and the connected hardware;
        /// </summary>
        bool IsShootingSupported { get; }
        /// <summary>
        /// check if the tracking mode is supported by the current license and the connected hardware;
        /// </summary>
        bool IsTrackingSupported { get; }

        Tracker.ITracker      Tracker { get; }
        VXscan.IVXscan        VXscan { get; }
        VXprobe.IVXprobe      VXprobe { get; }
        VXshot.IVXshot        VXshot { get; }
        VXtrack.IVXtrack      VXtrack { get; }
        VXremote.IVXremote    VXremote { get; }
        Types.ITypesFactory   TypesFactory { get; }

        NavigationMode        ViewerNavigationMode { get; set; }

        #endregion

        #region Methods

        void OpenPositioningTargets(string FileName);
        void SavePositioningTargets(string FileName);
        Types.IPositioningTargets[] Targets { get; }
        VXshot.ICodedTarget[]       CodedTargets { get; }
        void Exit();

		void SetGuiProperty(GuiProperty Name, int Value);
		int GetGuiProperty(GuiProperty Name);
		void SetDisplayOptions(DisplayOptions Option, int Value);
        int GetDisplayOptions(DisplayOptions Option);

        /// <summary>
        /// Save the calibration journal to a CSV file (semicolon delimited).
        /// </summary>
        /// <param name="FileName">Name of the file to save the calibration journal to.</param>
        void ExportCalibrationJournal(string FileName); // V7.0

        /// <summary>
        /// Clear the calibration history.
        /// </summary>
        void DeleteCalibrationJournal(); // V7.0
		#endregion
	}
}
