/*
 * Implements the remoting ITrackingHandler callbacks and turns each marshal, unmarshal and
 * disconnect notification into a text message naming the object's type and hash code. Each message
 * goes to TraceSrv.write2LogFile with its default source. For marshaling, the message also lists
 * the ObjRef's channel URIs, envoy info, type info and URI, each only when present.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Services;

namespace Lormefen
{
    /// <summary>
    /// TrackingHandler is notified by the remoting infrastructure whenever an object
    /// is marshaled, unmarshaled or disconnected.
    /// There are three methods that are automatically invoked -- one on Marshal, 
    /// one on Unmarshal and one on Disconnect. These methods will then log the information.
    /// </summary>
    public class TrackingHandler : ITrackingHandler
    {
        private TraceSrv trace = null;
        public TrackingHandler(TraceSrv _trace)
        {
            this.trace = _trace;
        }

        #region ITrackingHandler Members

        public void MarshaledObject(object obj, System.Runtime.Remoting.ObjRef or)
        {
            // The message is built in pieces; any section whose ObjRef part is null is left out
            // entirely.
            string msg = string.Format("Tracking: An instance of {0} was marshaled. The instance HashCode is: {1}", obj.ToString(), obj.GetHashCode().ToString());

            msg += Environment.NewLine + "ObjRef dump:";

            if (or.ChannelInfo != null)
            {
                msg += Environment.NewLine + "  -- ChannelInfo: ";
                msg += Environment.NewLine + DumpChannelInfo(or.ChannelInfo);
            }
            if (or.EnvoyInfo != null)
            {
                msg += Environment.NewLine + "  -- EnvoyInfo: " + or.EnvoyInfo.ToString();
            }
            if (or.TypeInfo != null)
            {
                msg += Environment.NewLine + "  -- TypeInfo: " + or.TypeInfo.ToString();
                msg += Environment.NewLine + "      -- " + or.TypeInfo.TypeName;
            }
            if (or.URI != null)
            {
                msg += Environment.NewLine + "  -- URI: " + or.URI.ToString();
            }

            trace.write2LogFile(msg);
        }

        /// <summary>
        /// Only ChannelDataStore entries contribute, with each URI on its own line. Other channel
        /// data is skipped, and channel info without any store yields an empty string.
        /// </summary>
        private string DumpChannelInfo(IChannelInfo info)
        {
            string result = "";
            foreach (object o in info.ChannelData)
            {
                if (o is ChannelDataStore)
                {
                    foreach (string URI in (o as ChannelDataStore).ChannelUris)
                        result += Environment.NewLine + "      -- ChannelUris:" + URI;
                }
            }

            return result;
        }


        public void UnmarshaledObject(object obj, System.Runtime.Remoting.ObjRef or)
        {
            trace.write2LogFile(string.Format("Tracking: An instance of {0} was unmarshaled. The instance HashCode is: {1}", obj.ToString(), obj.GetHashCode().ToString()));
        }

        public void DisconnectedObject(object obj)
        {
            trace.write2LogFile(string.Format("Tracking: An instance of {0} was disconnected. The instance HashCode is: {1}", obj.ToString(), obj.GetHashCode().ToString()));
        }
        #endregion
    }
}
