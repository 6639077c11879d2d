using System.Runtime.InteropServices;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// Every value, core and thread counts included, is held as a string; setters are internal, so
    /// only this assembly fills them in.
    /// </summary>
    class CPUDetails
    {
        /// <summary>
        /// System.Name
        /// </summary>
        public string CPU { get; internal set; }

        /// <summary>
        /// NumberOfLogicalProcessors
        /// </summary>
        public string NoofThreads { get; internal set; }

        /// <summary>
        /// NumberOfCores
        /// </summary>
        public string NoofCores { get; internal set; }

        /// <summary>
        /// Platform Architecture
        /// </summary>
        public string CPUArchitecture { get; internal set; }
    }

    /// <summary>
    /// Process-wide cache for one CPUDetails object, shared by all callers.
    /// </summary>
    class SystemInfoDataStoreModel
    {
        /// <summary>
        /// Stays null until SetCPUDetails is called; CpuDetailsExist reports whether that has
        /// happened.
        /// </summary>
        static CPUDetails cpuDetails;

        /// <summary>
        /// Get CPU Details
        /// </summary>
        public static CPUDetails GetCPUDetails()
        {
            return cpuDetails;
        }

        /// <summary>
        /// Set the CPU Details
        /// </summary>
        /// <param name="cpu"></param>
        public static void SetCPUDetails(CPUDetails cpu)
        {
            cpuDetails = cpu;
        }

        /// <summary>
        /// Do we have the CPU Details already
        /// </summary>
        public static bool CpuDetailsExist()
        {
            return cpuDetails != null;
        }
    }
}
