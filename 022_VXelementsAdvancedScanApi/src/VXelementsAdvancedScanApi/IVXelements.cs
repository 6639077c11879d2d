using System.Reflection;

using VXelementsAdvancedScanApi.VXscan;

namespace VXelementsAdvancedScanApi
{
    /// <summary>
    /// Provides direct access to VXelements Advanced Scan.
    /// </summary>
    [Obfuscation(Exclude=true)]
    public interface IVXelements : VXelementsApi.IVXelements
    {
        IVXelementsAdvancedScan VXelementsAdvancedScan { get; }
    }
}
