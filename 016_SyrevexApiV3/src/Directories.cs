/*
 * Resolves folder paths from the running assembly's location: its directory, and a "data" folder
 * beneath it, recomputed on each access.
 */
using System.IO;
using System.Reflection;

namespace Syrevex.Api.V3
{
    public class Directories
    {
        public static string Executing
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }

        public static string SampleData
        {
            get { return Path.Combine(Executing, "data"); }
        }

        public Directories()
        {
        }
    }
}
