/*
 * Holds a usage counter plus product, module, license-file, borrow and checkout details for one
 * module.
 */
using System;

namespace DraroLia
{
    public class ModuleUsageDetails
    {
        public int UsageCount { get; set; }
        public String ProductName { get; set; }
        public String ModuleName { get; set; }
        public String LicenseFilename { get; set; }
        public Boolean IsBorrowed { get; set; }
        public DateTime Checkout { get; set; }

        public void IncrUsage()
        {
            ++UsageCount;
        }

        public void DcrmUsage()
        {
            // Decrementing stops at zero, so the count never goes below zero.
            if (UsageCount > 0)
            {
                --UsageCount;
            }
        }
    }

}
