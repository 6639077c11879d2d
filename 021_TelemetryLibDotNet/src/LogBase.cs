using System.Threading.Tasks;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// Log contract for the telemetruy client library
    /// </summary>
    public interface LogBase
    {
        /// <summary>
        /// Both methods return a Task, so implementations may write asynchronously.
        /// </summary>
        Task Information(string message);

        Task Error(string message);
    }
}
