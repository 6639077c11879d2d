/*
 * Memory figures in megabytes; used equals total minus free when filled.
 */
namespace TelemetryLib_DotNet
{
    public class MemoryMetrics
    {
        public double TotalPhysicalMemory; //MB
        public double UsedMemorySize;      //MB 
        public double FreePhysicalMemory;  //MB 
    }
}
