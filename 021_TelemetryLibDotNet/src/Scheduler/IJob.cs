/*
 * Contract for a unit of work run through a parameterless Execute.
 */
namespace TelemetryLib_DotNet.Scheduler
{
    public interface IJob
    {
        void Execute();
    }
}
