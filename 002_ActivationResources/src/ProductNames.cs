/*
 * Holds the product id strings used across the activation code and turns them into display text.
 * It also holds per-product rules: one id counts as a post-NGL product, and every id is reported
 * as having features to check. GetDisplayVersion inserts dots into undotted numeric-style version
 * strings for display.
 */
using System;
using System.Linq;

namespace ActivationResources
{
    public class ProductNames
    {
        public const string GEO_DESIGN_X = "SyrevexDesignX";
        public const string GEO_CONTROL_X = "SyrevexControlX";
        public const string GEO_FREEFORM = "FreeformModeling";
        public const string GEO_FREEFORM_PLUS = "FreeformModelingPlus";
        public const string GEO_FREEFORM_VIEWER = "FreeformViewer";
        public const string GEO_SCULPT = "SyrevexSculpt";
        public const string GEO_WRAP = "studioWrapMain";
        public const string GEO_WRAP_SHINING = "studioWrapOEMShining3D";
        public const string GEO_WRAP_VELNONOR = "studioWrapOEMVelnonor";
        public const string GEO_SOLIDWORKS = "studioCaptureSW";
        public const string TDSPRINT_BASIC = "3DSprintBasic";
        public const string TDSPRINT_PREMIUM = "3DSprintPremium";
        public const string TDSPRINT_PRO = "3DSprintPRO";
        public const string TDSPRINT_TRUSHELL = "3DSprintTruShell";
        public const string TDSPRINT_OEM = "3DSprintOEM";
        public const string TDSPRINT = "3DSprint";
        public const string GEO_ESSENTIALS = "studioEssentials";
        public const string FF_WINDCHILL = "FreeformWindchillConnector";
        public const string D2P = "D2P";
        public const string LORMEFEN = "Lormefen";
        public const string TDXPERT = "3DXpert";
        public const string TDXPERT4SW = "3DXpert4SW";

        /// <summary>
        /// Ids with no entry, including the 3DXpert, D2P and Lormefen ids, are returned unchanged,
        /// so callers always get displayable text.
        /// </summary>
        public static string GetNameForID(string productID)
        {
            // The switch compares ordinally and is case-sensitive. A null id matches no case and
            // comes back as null.
            switch (productID)
            {
                case GEO_DESIGN_X:
                    return "Syrevex Design X";
                case GEO_CONTROL_X:
                    return "Syrevex Control X";
                case GEO_FREEFORM:
                    return "Syrevex Freeform";
                case GEO_FREEFORM_PLUS:
                    return "Syrevex Freeform Plus";
                case GEO_FREEFORM_VIEWER:
                    return "Freeform Viewer";
                case GEO_SCULPT:
                    return "Syrevex Sculpt";
                case GEO_WRAP:
                    return "Syrevex Wrap";
                case GEO_WRAP_SHINING:
                    return "Syrevex Wrap for Shining3D";
                case GEO_WRAP_VELNONOR:
                    return "Syrevex Wrap for VELNONOR";
                case GEO_SOLIDWORKS:
                    return "Syrevex for SOLIDWORKS";
                case TDSPRINT:
                    return "3D Sprint";
                case TDSPRINT_BASIC:
                    return "3D Sprint Basic";
                case TDSPRINT_PREMIUM:
                    return "3D Sprint Premium";
                case TDSPRINT_PRO:
                    return "3D Sprint Professional";
                case TDSPRINT_TRUSHELL:
                    return "3D Sprint TruShell";
                case TDSPRINT_OEM:
                    return "3D Sprint OEM";
                case GEO_ESSENTIALS:
                    return "Syrevex Essentials";
                case FF_WINDCHILL:
                    return "Freeform Windchill Connector";
            }

            return productID;
        }

        /// <summary>
        /// Only the GEO_ESSENTIALS id returns true.
        /// </summary>
        public static bool IsPostNGLProduct(string productID)
        {
            if (productID == GEO_ESSENTIALS) return true;
            return false;
        }
        /// <summary>
        /// Ignores its argument and returns true for any id, including null.
        /// </summary>
        public static bool HasFeaturesToCheck(string productID)
        {
            return true;
        }

        /// <summary>
        /// Leaves null, whitespace, strings of four characters or fewer, and strings that already
        /// contain a dot unchanged. A five-character string gets one dot after its fourth
        /// character, so "12345" becomes "1234.5".
        /// </summary>
        public static string GetDisplayVersion(string version)
        {
            const string DOT = ".";
            if (string.IsNullOrWhiteSpace(version) || version.Length <= 4 || version.Contains(DOT))
            {
                return version;
            }

            if (version.Length == 5)
            {
                return version.Insert(4, DOT);
            }

            // The dot at index 5 goes in first so that index 4 still points into the original
            // characters. For example, "123456" becomes "12345.6" and then "1234.5.6", and
            // "1234567" becomes "1234.5.67".
            version = version.Insert(5, DOT);
            return version.Insert(4, DOT);
        }

    }
}
