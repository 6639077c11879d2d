using System;

namespace TelemetryLib_DotNet.Helper
{
    internal static class ApplicationHelper
    {
        /// <summary>
        /// A version is valid when it parses as major.minor[.build[.revision]].
        /// </summary>
        public static bool IsApplicationVersionValid(string version)
        {
            return Version.TryParse(version?.Trim(), out _);
        }
    }
}
