/*
 * Derives machine and user identity values and filters usage parameters. GetClientId hashes a PCI
 * network adapter's MAC address into a hex ID, and GetFormattedClientID prefixes IDs for users in
 * recognised domains. RemoveSystemUsageExcludedParams drops parameters named in the configured
 * exclude list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace TelemetryLib_DotNet.Helper
{
    internal static class CommonHelper
    {
        public static string GetDomainName()
        {
            return Environment.UserDomainName;
        }

        /// <summary>
        /// True only when the user's domain equals one of two fixed names, ignoring case.
        /// </summary>
        public static bool IsInternalUser()
        {
            string domainName = GetDomainName() ?? "";
            return domainName.Equals("ELNETRO", StringComparison.OrdinalIgnoreCase)
                                    || domainName.Equals("MIDEREN", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Adds the domain prefix once: domain D and ID "abc" give "D_abc", and "D_abc" is returned
        /// unchanged.
        /// </summary>
        public static string GetFormattedClientID(string guid)
        {
            if (IsInternalUser()
                    && !guid.StartsWith(GetDomainName() + "_"))
            {
                return GetDomainName() + "_" + guid;
            }
            return guid;
        }

        /// <summary>
        /// Takes the first adapter whose PNP device ID contains PCI\ and strips the colons, so
        /// 00:1A:2B:3C:4D:5E becomes 001A2B3C4D5E. Returns an empty string when no adapter matches.
        /// </summary>
        public static string GetMACAddress()
        {
            var mc = new ManagementObjectSearcher("Select MACAddress,PNPDeviceID FROM Win32_NetworkAdapter WHERE MACAddress IS NOT NULL AND PNPDeviceID IS NOT NULL");
            foreach (ManagementObject mo in mc.Get())
            {
                if (mo["PNPDeviceID"].ToString().Contains(@"PCI\"))
                {
                    return mo["MACAddress"].ToString().Replace(":", string.Empty);
                }
            }
            return "";
        }

        public static string GetClientId()
        {
            string macAddress = GetMACAddress();

            // Without a MAC address a new GUID is hashed, so the ID then differs on every call.
            macAddress = string.IsNullOrEmpty(macAddress) ? Guid.NewGuid().ToString().Trim() : macAddress;
           

            using (MD5 md5 = MD5.Create())
            {
                // The MD5 bytes written as lowercase hex give a 32-character ID.
                return String.Join("", md5.ComputeHash(Encoding.ASCII.GetBytes(macAddress)).Select(s => s.ToString("x2")));
            }
        }

        /// <summary>
        /// Names match after trimming and lowercasing on both sides; for each excluded name, only
        /// the first matching key is removed.
        /// </summary>
        public static void RemoveSystemUsageExcludedParams(ref Dictionary<string, object> parameters)
        {
            if (parameters != null && Utilities.Config.SystemUsageParamExcludeList.Length > 0)
            {
                foreach (string parameterName in Utilities.Config.SystemUsageParamExcludeList)
                {
                    KeyValuePair<string, object> parameterToRemove = parameters.FirstOrDefault((item) => item.Key.ToLower().Trim() == parameterName.ToLower().Trim());
                    if (parameterToRemove.Key != null)
                    {
                        parameters.Remove(parameterToRemove.Key);
                    }
                }
            }
        }
    }
}
