namespace TelemetryLib_DotNet.Core
{
    /// <summary>
    /// One video controller's details as read from WMI by MachineGPUData.
    /// </summary>
    class VideoControl
    {
        public string GraphicsName;
        public string AdapterRAM;
        public string AdapterDACType;
        public string DriverVersion;
        public string VideoProcessor;
    }
}
