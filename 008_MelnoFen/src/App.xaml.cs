using System;
using System.Windows;
using System.Collections;
using System.Text.RegularExpressions;

namespace MelnoFen
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Keys keep the leading slash, so /mode:fast is stored as "/mode" -&gt; "fast".
        /// </summary>
        public static System.Collections.Hashtable CommandLineArgs = new System.Collections.Hashtable();
        private void App_Startup(object Sender, StartupEventArgs e)
        {
            // Exit if no command line arguments
            if (e.Args.Length == 0)
                return;

            // Command line argument format: /Name1:value1 /Name2:Value2... 
            // In Visual Sudio: Set command line arguments under the debug tab.
            string pattern = @"(?<argname>/\w+):(?<argvalue>[\w.-]+)";
            Match match;
            // A repeated name keeps its last value. The match is unanchored, so only part of an
            // argument must fit the pattern; any other text in it is ignored.
            foreach (string arg in e.Args)
            {
                // Split arg into details
                match = Regex.Match(arg, pattern);

                // Throw if the command line argument is not legit:
                if (!match.Success)
                    throw new ArgumentException("The command line arguments are improperly formed. Use /argname:argvalue.");

                // Sort the legit command line arguments in the hashtable.
                CommandLineArgs[match.Groups["argname"].Value] = match.Groups["argvalue"].Value;
            }
    	}
    }
}
