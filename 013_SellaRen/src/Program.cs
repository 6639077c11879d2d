/*
 * Makes sure a Windows firewall rule allowing inbound TCP on port 10106 exists. Main first asks
 * netsh whether a rule with the fixed name is listed, and creates it only if not. Both steps pick
 * their netsh syntax from the same OS version check. Every rule name passes through a
 * quote-stripping helper before it goes into a command line.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;

namespace SellaRen
{
    class Program
    {
        /// <summary>
        /// Holds the one rule name that is both looked up and created.
        /// </summary>
        static string gTCPruleName = "Lormefen LS";

        static void Main(string[] args)
        {

            gTCPruleName = "Lormefen LS";

            // Adding for Program
            if (!IsRuleExist(gTCPruleName))
            {
                // A rerun finds the existing rule and adds no duplicate. On the older-syntax path
                // the lookup always reports no rule, so creation is always attempted there.
                CreateNew_TCP_Rule(gTCPruleName);
            }

        }

        //////////////////
        // Basic functions 
        //////////////////
        static private void CreateNew_TCP_Rule(String RuleName)
        {
            String CommandLine = String.Empty;
            String SafeName = ToCommandSafe(RuleName);

            //call net command
            if (IsWinXPOrHigher())
            {
                // The newer syntax also limits remote addresses to the local subnet. SafeName
                // serves as both the rule's name and its description.
                CommandLine = "advfirewall  firewall add rule name=\"" + SafeName + "\" description=\"" + SafeName + "\"  dir=in  protocol=TCP localport=\"10106\" action=allow remoteip=localsubnet enable=yes edge=yes ";
        
            }
            else
            {
                // The older portopening syntax carries only protocol, port and name, with no
                // remote-address scope.
                CommandLine = "firewall add portopening TCP 10106 \"" + SafeName + "\"";
            }

            ProcessStartInfo processStartInfo = new ProcessStartInfo("netsh.exe", CommandLine);
            processStartInfo.RedirectStandardOutput = false;
            processStartInfo.RedirectStandardError = false;
            processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
            processStartInfo.UseShellExecute = true;
            // The runas verb, which asks for elevation, only takes effect with UseShellExecute
            // true, so output cannot be redirected here.
            processStartInfo.Verb = "runas";


            Process process = Process.Start(processStartInfo);
            // Output is not captured, so a failed add goes unreported and the tool
            // still exits normally.
            process.WaitForExit();
        }

        ////////////////////////
        //  Functions Follows
        ////////////////////////

        //////////////////
        // Keep values from breaking out of their quotes in the command line
        //////////////////
        static private String ToCommandSafe(String value)
        {
            if (value == null)
                return String.Empty;
            // Stripping quotes keeps the name inside its quoted argument, so "A\"B" becomes "AB".
            // Null yields an empty name.
            return value.Replace("\"", String.Empty);
        }

        //////////////////
        // Check OS 
        //////////////////
        static private bool IsWinXPOrHigher()
        {
            bool ret = false;
            Version version = System.Environment.OSVersion.Version;
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Version 6.1 passes through Major > 5, version 5.1 fails, and version 5.3 passes
                // through the minor check.
                if (version.Major > 5 || (version.Major == 5 && (version.Minor >= 3)))
                {
                    ret = true;
                }
            }
            return ret;
        }

        //////////////////
        // Check Rule exist
        //////////////////
        static private bool IsRuleExist(String RuleName)
        {
            bool ret = false;
            String CommandLine;

            if (!IsWinXPOrHigher())  //For Windows XP we do not check this rule
                return false;

            //call net command
            CommandLine = "advfirewall firewall show rule name=\"" + ToCommandSafe(RuleName) + "\"";
            String stdout = "";

            ProcessStartInfo processStartInfo = new ProcessStartInfo("netsh.exe", CommandLine);
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardError = true;
            processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
            // Redirecting output requires UseShellExecute false, so this listing runs without an
            // elevation request.
            processStartInfo.UseShellExecute = false;


            Process process = Process.Start(processStartInfo);

            //It showing success output to 
            using (StreamReader streamReader = process.StandardOutput)
            {
                stdout = streamReader.ReadToEnd();
            }

            //It  showing error messages
            using (StreamReader streamReader = process.StandardError)
            {
                // Error output is read and discarded, so it never affects the result.
                streamReader.ReadToEnd();
            }

            //stdout find rulename
            if (stdout.IndexOf( RuleName)  >= 0 )
            {
                ret = true;
            }

            return ret;
        }
    }
}
