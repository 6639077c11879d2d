namespace Zenlelio.Colin3D.Api
{
    /// <summary>
    /// Contract namespace used by the data contracts that name it instead of a literal; it is the
    /// namespace of the IColin3D service contract.
    /// </summary>
    public static class Namespaces
    {
        public const string WebservicesPath = "http://Zenlelio.com/colin3D/Api/2014/07";
    }
}
