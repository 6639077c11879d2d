/*
 * Lazily creates one shared MachineGPUData and queries WMI only on the first call; later calls
 * return the cached instance, even when loading found nothing.
 */
using System.Management;

namespace TelemetryLib_DotNet.Core
{
    static class MachineDataFactory
    {
        private static MachineGPUData _machineGPUData;

        public static MachineGPUData GetMachineGPUData()
        {
            if (_machineGPUData == null)
            {
                _machineGPUData = new MachineGPUData();
                _machineGPUData.LoadGPUData();
            }
            return _machineGPUData;
        }
    }
}
