using System;
using System.Xml;

namespace DraroLia
{
    //------------------------------------------------------------
    /*!
	<summary>
	  Class to create query and to parse Xml nodes
	</summary>
    */
    [Serializable]
    public class Request
    {
        // Request ID
        public Int32 reqID;
        // user IP address
        public string userIP;
        // Request Status e.g. success,failure
        public string reqStatus;
        // Request Type e.g. grab, ungrab
        public string reqType;
        // Request time
        public DateTime reqTime;

        // constructor
        public Request(Int32 id, string ip, string stat, string type)
        {
            reqID = id;
            userIP = ip;
            reqStatus = stat;
            reqType = type;
            // The time recorded is local time at the moment the request object is created.
            reqTime = DateTime.Now;
        }
    }
}
