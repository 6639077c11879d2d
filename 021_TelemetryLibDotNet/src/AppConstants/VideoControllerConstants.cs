/*
 * Property names read from Win32_VideoController WMI objects, used as indexer keys when graphics
 * adapter details are collected.
 */
namespace TelemetryLib_DotNet.AppConstants
{
    static class VideoControllerConstants
    {
        public const string ADAPTER_DAC_TYPE = "AdapterDACType";
        public const string ADAPTER_RAM = "AdapterRAM";
        public const string NAME = "Name";
        public const string VIDEO_PROCESSOR = "VideoProcessor";
        public const string DRIVER_VERSION = "DriverVersion";
    }
}
