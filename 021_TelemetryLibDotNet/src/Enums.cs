using System;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// Telemertry status for trackign which layer failed
    /// </summary>
    public enum TelemetryStatus
    {
        /// <summary>
        /// Numbering starts at 1, so an unset field's default of 0 matches no member.
        /// </summary>
        Initialised = 1,
        Validated = 2,
        ValidationFailed = 3,
        Errored = 4,
        /// <summary>
        /// The names TelemetryBridge uses: a manager that passed its checks is Started, one whose
        /// start failed is Stopped.
        /// </summary>
        Started = Validated,
        Stopped = Errored
    }

    public enum EventStatus
    {
        /// <summary>
        /// Numbering starts at 1, so an unset field's default of 0 matches no member.
        /// </summary>
        Initialised = 1,
        Validated = 2,
        ValidationFailed = 3,
        Cached = 4,
        Logged = 5,
        Errored = 6,
        Cancelled = 7,
        Disposed = 8
    }

    /// <summary>
    /// Custom constants to track the different paramter datatypes
    /// </summary>
    public enum ParameterType
    {
        Text = 1,
        Number = 2,
        Bool = 3,
        Double = 4
    };

    /// <summary>
    /// Analytics source to be used in the application
    /// </summary>
    public enum AnalyticsSource
    {
        MelteRioCustom = 1,
        GoogleAnalyticsV2 = 2
    }
}
