using System.Threading.Tasks;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// Tracking client 
    /// </summary>
    public interface IAnalytics
    {
        /// <summary>
        /// Opens a batch that completeBatch or abandonBatch ends.
        /// </summary>
        void startBatch();

        /// <summary>
        /// Complete the analytics batchs
        /// </summary>
        Task completeBatch();

        /// <summary>
        /// Abondon the anlaytics batch
        /// </summary>
        void abandonBatch();

        /// <summary>
        /// Track a message which will be appended to pending tracking messages
        /// </summary>
        /// <param name="category">The producer of the event</param>
        /// <param name="action">Action taken</param>
        /// <param name="value">result of an action</param>
        /// <param name="location">Location of an event</param>
        void addTrackingData(string category, string action, double value, string location = "");

        /// <summary>
        /// Track a message with complex tracking contents.
        /// </summary>
        /// <param name="track">Tracking context supported by subscriber</param>
        void addCompexTrackingData(TrackingContext track);

        /// <summary>
        /// Track the data and push it to cloud
        /// </summary>
        /// <param name="category">The producer of the event</param>
        /// <param name="action">Action taken</param>
        /// <param name="value">result of an action</param>
        /// <param name="location">Location of an event</param>
        Task<string> pushTrackingData(string category, string action, double value, string location = "");

        /// <summary>
        /// Track the complex data and push it to cloud
        /// </summary>
        /// <param name="track">Complex parameters to track as part of the event</param>
        Task<string> pushCompexTrackingData(TrackingContext track);

        /// <summary>
        /// Starts a session; sessionID defaults to empty when the caller has none.
        /// </summary>
        void startSession(string sessionID = "");

        /// <summary>
        /// Ends the session begun by startSession.
        /// </summary>
        void completeSession();
    }
}
