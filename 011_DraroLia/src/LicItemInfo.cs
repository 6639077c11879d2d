/*
 * Holds one licence entry parsed by ServiceObj.CreateLicInfo: its product, version, package,
 * licence file, expiry text, licence count and covered module names, which IsItemExists matches
 * against.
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
        
        /// <summary>
        /// Package names match ignoring case, but module names match only when equal to the
        /// upper-cased itemName, so "abc" finds module "ABC" and never "abc"; a null or empty
        /// itemName gives false.
        /// </summary>
        internal bool IsItemExists(string itemName)
        {
            if (string.IsNullOrEmpty(itemName))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(PackageName) && string.Compare(PackageName, itemName, true) == 0)
            {
                return true;
            }
            if (ModuleNames != null && Array.Exists(ModuleNames, x => x == itemName.ToUpper()))
            {
                return true;
            }
            return false;
        }

        public bool IsPackage { get; set; }
        public bool IsActivation { get; set; }

    }
}
