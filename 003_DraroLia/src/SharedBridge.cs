/*
 * Declares the numeric ids used with the native license interface: method ids passed to its
 * general method call, with aliases naming what each one fetches, and indexes into the fields of a
 * license information record.
 */
using DraroLia.Properties;
using System.Collections.Concurrent;

namespace DraroLia
{
    public enum SelteviaLM_METHD_ID
    {
        METHOD_LVP = 100,
        METHOD_LVM = 101,
        METHOD_LGP = 102,
        METHOD_LGM = 103,
        METHOD_LVAP = 104,
        METHOD_LHI = 105,

        // The names Lormefen's MODLIST asks the native GeneralMethod for; the ids above are the ones it takes.
        SelteviaLM_METHD_ID_GetSubPackages = METHOD_LVP,
        SelteviaLM_METHD_ID_GetSubManifolds = METHOD_LVM,
        SelteviaLM_METHD_ID_GetGroups = METHOD_LGP,
        SelteviaLM_METHD_ID_GetGrabableModules = METHOD_LGM,
        SelteviaLM_METHD_ID_GetSubCores = METHOD_LVAP
    }

    public enum LIC_INFO_IDX
    {
        PRODUCT_NAME = 0,
        PRODUCT_VERSION,
        TOTAL_LICENSES,
        /// <summary>
        /// The indexes skip values, so fields lying between these positions have no names here.
        /// </summary>
        IS_PKG = 4,
        IS_ACTIVATION = 7,
        PKG_NAME = 9,
        EXP_DATE = 11,
        PKG_MDLS = 14,
        LICENSE_FILENAME = 15
    }
}
