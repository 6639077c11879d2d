/*
 * Stores the details of one licensed item and checks whether a given name matches it, either by
 * its package name (ignoring case) or by one of its module names.
 */
using System;

namespace DraroLia
{
    public class LicItemInfo
    {
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string PackageName { get; set; }
        public string LicenseFilename { get; set; }
        public string[] ModuleNames { get; set; }
        public string ExpireDate { get; set; }
        public int TotalLicenses { get; set; }

        internal bool IsItemExists(string itemName)
        {
            if (String.IsNullOrEmpty(itemName))
                return false;

            if (!string.IsNullOrEmpty(PackageName) && string.Compare(PackageName, itemName, true) == 0)
                return true;

            // The module check compares each stored name with the upper-cased input, so it matches
            // only module names stored in upper case; a null ModuleNames array gives false.
            return ModuleNames != null ? Array.Exists(ModuleNames, x => x == itemName.ToUpper()) : false;
        }

        public bool IsPackage { get; set; }
        public bool IsActivation { get; set; }
    }
}
