/*
 * Implements the .NET Remoting ITrackingHandler callbacks, which the remoting infrastructure
 * invokes when an object is marshaled, unmarshaled or disconnected, once a handler is registered
 * with TrackingServices. Each callback formats text naming the object's type and hash code and
 * hands it to the TraceSrv given at construction. The marshal case also appends a dump of the
 * ObjRef.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;


namespace Lormefen
{
    public class TrackingHandler : ITrackingHandler
    {
        private TraceSrv trace;
		
        public TrackingHandler(TraceSrv _trace)
        {
            trace = _trace;
        }

        public void MarshaledObject(Object obj, ObjRef or)
        {
            string traceSt = string.Format("Tracking: An instance of {0} was marshaled. The instance HashCode is: {1}", obj.ToString(), obj.GetHashCode().ToString()) ;
            traceSt = traceSt + Environment.NewLine + "ObjRef dump:";

            // Each ObjRef section is added only when present, each on its own line, so a dump may
            // contain just the header.
            if ( or.ChannelInfo != null )
            {
                traceSt = traceSt +  Environment.NewLine + "  -- ChannelInfo: ";
                traceSt = traceSt +  Environment.NewLine +  DumpChannelInfo(or.ChannelInfo) ;
            }

            if ( or.EnvoyInfo != null )
            {
                traceSt = traceSt +  Environment.NewLine +  "  -- EnvoyInfo: " + or.EnvoyInfo.ToString(); 
            }

            if ( or.TypeInfo != null )
            {
                traceSt = traceSt +  Environment.NewLine +  "  -- TypeInfo: " + or.TypeInfo.ToString() ;
                traceSt = traceSt +  Environment.NewLine +  "      -- " + or.TypeInfo.TypeName ;
            }

            if ( or.URI != null )
            {
                traceSt = traceSt +  Environment.NewLine +  "  -- URI: " + or.URI.ToString() ;
            }

            // Uses the one-argument write2LogFile, which passes source AlveNor and incDate true.
            trace.write2LogFile(traceSt);
        }

        /// <summary>
        /// Returns one line for each channel URI of every ChannelDataStore entry; other entries add
        /// nothing, and with no URIs the result is empty.
        /// </summary>
        string DumpChannelInfo ( IChannelInfo info )
        {
            string traceSt =  "";

            // Display each item of channel data from this channel.
            // Data consists of most of a ChannelDataStore: an ArrayList of channel URIs
            // plus a hashtable (we ignore the IChannelDataStore portion of it).
            foreach (object data in info.ChannelData)
            {
                if (data is ChannelDataStore)
                {
                    foreach (string uri in ((ChannelDataStore) data).ChannelUris)
                    {
                        traceSt = traceSt +  Environment.NewLine +  "      -- ChannelUris:" + uri ;
                    }
                }
                    
            }
            
            return traceSt;
        }

        public void UnmarshaledObject(Object obj, ObjRef or)
        {
            // Logs only the type and hash code; the ObjRef is not dumped here.
            trace.write2LogFile(string.Format("Tracking: An instance of {0} was unmarshaled. The instance HashCode is: {1}", obj.ToString(), obj.GetHashCode().ToString())) ;
        }

        public void DisconnectedObject(Object obj)
        {
            trace.write2LogFile(string.Format("Tracking: An instance of {0} was disconnected. The instance HashCode is: {1}", obj.ToString(), obj.GetHashCode().ToString())) ;
        }

    }
}
