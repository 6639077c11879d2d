namespace VXelementsAdvancedScanApi
{
    /// <summary>
    /// Main namespace only containing some general items like the ApiManager and the connection IVXelements interface.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
