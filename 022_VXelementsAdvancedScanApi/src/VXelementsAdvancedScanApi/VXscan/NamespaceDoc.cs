namespace VXelementsAdvancedScanApi.VXscan
{
    /// <summary>
    /// The namespace <c>VXelementsAdvancedScanApi.VXscan</c> contains the advanced scan features.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
