/*
 * Collects details of the machine's graphics adapters from WMI into two VideoControl slots.
 * LoadGPUData queries every Win32_VideoController and buffers the results in a list. It then hands
 * the list to ProcessGPUData, which picks at most one controller per slot by matching its
 * AdapterDACType text and copies that controller's fields through AddGPUData. Any failure during
 * the query is swallowed, so either slot can stay null and callers must check both.
 */
using System.Collections.Generic;
using System.Management;
using TelemetryLib_DotNet.AppConstants;

namespace TelemetryLib_DotNet.Core
{
    class MachineGPUData
    {
        public VideoControl IntegratedGPU;
        public VideoControl DedicatedGPU;
        /// <summary>
        /// Matched case-insensitively as a substring of AdapterDACType; a controller whose DAC type
        /// contains this text fills DedicatedGPU.
        /// </summary>
        private readonly string DEDICATED_GPU_ADAPTER_DAC_TYPE_PREFIX = "Integrated";
        /// <summary>
        /// Matched the same way to choose the controller that fills IntegratedGPU.
        /// </summary>
        private readonly string INTEGRATED_GPU_ADAPTER_DAC_TYPE_PREFIX = "Internal";

        public MachineGPUData()
        {

        }

        /// <summary>
        /// Returns AdapterRAM in whole MiB as text, using integer division: 2147483648 bytes gives
        /// "2048". A missing value yields "0".
        /// </summary>
        private string GetAdapterRAM(ManagementObject videoController)
        {
            uint adapterRAM = 0;
            if (videoController[VideoControllerConstants.ADAPTER_RAM] != null)
            {
                adapterRAM = (uint)videoController[VideoControllerConstants.ADAPTER_RAM];
                return (adapterRAM / 1048576).ToString();
            }
            return adapterRAM.ToString();
        }

        private void AddGPUData(ManagementObject videoController, VideoControl gpu)
        {

            // Null WMI properties become empty strings, so the VideoControl fields are never null
            // once filled.
            gpu.GraphicsName = (string)videoController[VideoControllerConstants.NAME] ?? "";
            gpu.AdapterRAM = GetAdapterRAM(videoController);
            gpu.AdapterDACType = (string)videoController[VideoControllerConstants.ADAPTER_DAC_TYPE] ?? "";
            gpu.DriverVersion = (string)videoController[VideoControllerConstants.DRIVER_VERSION] ?? "";
            gpu.VideoProcessor = (string)videoController[VideoControllerConstants.VIDEO_PROCESSOR] ?? "";
        }

        /// <summary>
        /// Each of the first two passes takes only the first match and stops, so one controller can
        /// fill both slots if its DAC type contains both texts. Only when neither pass matched does
        /// the third pass put the first controller with any non-empty DAC type into IntegratedGPU.
        /// Controllers with no DAC type are never chosen.
        /// </summary>
        private void ProcessGPUData(List<ManagementObject> videoControllers)
        {
            foreach (var videoController in videoControllers)
            {
                string adapterDACType = (string)videoController[VideoControllerConstants.ADAPTER_DAC_TYPE] ?? "";
                if (!string.IsNullOrEmpty(adapterDACType) && adapterDACType.ToLower().Contains(DEDICATED_GPU_ADAPTER_DAC_TYPE_PREFIX.ToLower()))
                {
                    DedicatedGPU = new VideoControl();
                    AddGPUData(videoController, DedicatedGPU);
                    break;
                }
            }

            foreach (var videoController in videoControllers)
            {
                string adapterDACType = (string)videoController[VideoControllerConstants.ADAPTER_DAC_TYPE] ?? "";
                if (!string.IsNullOrEmpty(adapterDACType) && adapterDACType.ToLower().Contains(INTEGRATED_GPU_ADAPTER_DAC_TYPE_PREFIX.ToLower()))
                {
                    IntegratedGPU = new VideoControl();
                    AddGPUData(videoController, IntegratedGPU);
                    break;
                }
            }

            if (IntegratedGPU == null && DedicatedGPU == null)
            {
                foreach (var videoController in videoControllers)
                {
                    string adapterDACType = (string)videoController[VideoControllerConstants.ADAPTER_DAC_TYPE] ?? "";
                    if (!string.IsNullOrEmpty(adapterDACType))
                    {
                        IntegratedGPU = new VideoControl();
                        AddGPUData(videoController, IntegratedGPU);
                        break;
                    }
                }
            }
        }

        public void LoadGPUData()
        {
            try
            {
                // The list lets ProcessGPUData walk the same controllers up to three times.
                List<ManagementObject> videoControllers = new List<ManagementObject>();
                using (var searcher = new ManagementObjectSearcher("select * from Win32_VideoController"))
                {
                    if (searcher != null)
                    {
                        var videoController = searcher.Get();
                        foreach (ManagementObject item in videoController)
                        {
                            videoControllers.Add(item);
                        }
                        ProcessGPUData(videoControllers);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
