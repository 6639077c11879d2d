/*
 * Holds one licence record read from the attributes of an XML node and decides whether it is still
 * usable. ParseXmlNode copies each attribute it finds, under the names held in the static fields,
 * onto the matching property. IsValid then checks the required fields and the expiry time.
 */
using System;
using System.Xml;
using System.Globalization;

namespace DraroLia
{
    /*!
	<summary>
	  Creating this class to make it easy to store the below information
	</summary>
    */
    public class EndPoint
    {
        /// <summary>
        /// Exact pattern for exp_date: "05-03-2031 14:00:00" parses as 5 March 2031, 14:00. Any
        /// other layout leaves ExpDate as it was.
        /// </summary>
        public static string EXPIRATION_FMT = "dd-MM-yyyy HH:mm:ss";
        public static string USER_ATTR = "user_name";
        public static string LCNS_ATTR = "licence";
        public static string USIP_ATTR = "user_ip";
        public static string USKY_ATTR = "user_key";
        public static string EDAT_ATTR = "exp_date";
        public static string PNAM_ATTR = "prod_name";
        public static string PVER_ATTR = "prod_ver";


        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string UserName { get; set; }
        public string UserIP { get; set; }
        public string UserKey { get; set; }
        public string Licence { get; set; }
        public DateTime ExpDate { get; set; }

        public bool IsValid
        {
            get
            {
                if (!String.IsNullOrEmpty(UserName) &&
                    !String.IsNullOrEmpty(UserIP) &&
                    !String.IsNullOrEmpty(Licence))
                {
                    DateTime dt = ExpDate;
                    // Positive ticks mean the expiry still lies after the current UTC time.
                    // ExpDate itself is compared as stored, with no time-zone conversion. An
                    // ExpDate that was never set stays at DateTime.MinValue and so fails here.
                    return dt.Subtract(DateTime.Now.ToUniversalTime()).Ticks > 0;
                }

                return false;
            }
        }

        /*!
	    <remarks>
	      This function will used to retrieve data stored in xml node
        </remarks>
        */
        public bool ParseXmlNode(XmlNode brwNode)
        {
            try
            {
                // Absent attributes leave earlier values in place, so calling this on a second
                // node overwrites only what that node carries.
                if (brwNode.Attributes[USER_ATTR] != null)
                {
                    UserName = brwNode.Attributes[USER_ATTR].Value;
                }

                if (brwNode.Attributes[LCNS_ATTR] != null)
                {
                    Licence = brwNode.Attributes[LCNS_ATTR].Value;
                }

                if (brwNode.Attributes[USIP_ATTR] != null)
                {
                    UserIP = brwNode.Attributes[USIP_ATTR].Value;
                }

                if (brwNode.Attributes[USKY_ATTR] != null)
                {
                    UserKey = brwNode.Attributes[USKY_ATTR].Value;
                }

                DateTime exp;
                if (brwNode.Attributes[EDAT_ATTR] != null)
                {
                    if (DateTime.TryParseExact(brwNode.Attributes[EDAT_ATTR].Value, EXPIRATION_FMT, null, DateTimeStyles.None, out exp))
                    {
                        ExpDate = exp;
                    }
                }

                if (brwNode.Attributes[PNAM_ATTR] != null)
                {
                    ProdName = brwNode.Attributes[PNAM_ATTR].Value;
                }

                if (brwNode.Attributes[PVER_ATTR] != null)
                {
                    ProdVersion = brwNode.Attributes[PVER_ATTR].Value;
                }
            }
            catch (Exception)
            {
                // A null node, or a node with no attribute collection, throws on the first lookup
                // and ends here with false.
                return false;
            }

            return true;
        }
    }
}
