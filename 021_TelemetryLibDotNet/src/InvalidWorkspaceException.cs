using System;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// The config file's Workspace directive is missing or unusable.
    /// </summary>
    public class InvalidWorkspaceException : Exception
    {
        public InvalidWorkspaceException(string message) : base(message)
        {
        }
    }
}
