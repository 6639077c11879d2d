/*
 * Holds one pending asynchronous read from a monitor connection and turns the bytes it returns
 * into a command name and an argument list. LogFormat collects composite format strings for log
 * lines. A caller builds a CommandPacket from the connection's stream and writer, passes its
 * readBuffer to BeginRead with the packet as the state object, and calls ParseCommand from the
 * completion callback. TraceSrv creates a fresh packet for every read.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using DraroLia;

namespace Lormefen
{
    public class CommandPacket
    {
        /// <summary>
        /// Number of bytes the last EndRead returned; only that many leading bytes of readBuffer
        /// hold data.
        /// </summary>
        public int readBytes = 0;
        public string Command = null;
        public string[] Args = null;

        public Byte[] readBuffer = null;
        public BinaryWriter binWriter = null;
        public NetworkStream readStream = null;

        public CommandPacket(NetworkStream networkStream, BinaryWriter writer)
        {
            binWriter = writer;
            readStream = networkStream;
            // The buffer is a fixed 256 bytes, so a single read yields at most 256 characters of
            // command text.
            readBuffer = new Byte[256];
        }

        /// <summary>
        /// Completes the read and splits the text. It returns false when the peer closed the stream
        /// (zero bytes) or EndRead throws, which tells the caller to stop issuing reads. Example:
        /// "REMOVEUSER:user1:user2" gives Command "REMOVEUSER" and Args ["user1","user2"], and
        /// "USERLIST" gives empty Args.
        /// </summary>
        internal bool ParseCommand(IAsyncResult result)
        {
            try
            {
                readBytes = readStream.EndRead(result);
                if (readBytes <= 0)
                    return false;

                // Command and arguments are separated by ":". e.g "REMOVEUSER:user1"
                string[] res = Encoding.ASCII.GetString(readBuffer, 0, readBytes).Split(':');

                if (res.IsNullOrEmpty())
                    return false;

                Command = res[0];
                this.Args = res.Skip(1).ToArray();
            }
            catch
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// In each format, {0} is a DateTime shown as two-digit day, month and year plus 24-hour time.
    /// A suffix such as {1,-15} left-aligns that argument in a 15-character field padded with
    /// spaces.
    /// </summary>
    public class LogFormat
    {
        public LogFormat() { }

        public static string LOGFMT_SERVER_START       = "{0:dd/MM/yy HH:mm:ss} Server Start {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_SERVER_STOP        = "{0:dd/MM/yy HH:mm:ss} Server Stop {1,-15} {2,-6} {3,-12} {4}";
        public static string LOGFMT_SERVER_PROBLEM     = "{0:dd/MM/yy HH:mm:ss} Server Error {1,-15} {2,-6} {3} {4}";
        public static string LOGFMT_HB_PROBLEM         = "{0:dd/MM/yy HH:mm:ss} HB Error {1}";

        public static string LOGFMT_CONNECTION_START   = "{0:dd/MM/yy HH:mm:ss} Connection Start {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_CONNECTION_END     = "{0:dd/MM/yy HH:mm:ss} Connection End {1,-15} {2,-6}";

        public static string LOGFMT_GRAB_MODULE         = "{0:dd/MM/yy HH:mm:ss} Client Grab Module  {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_GRAB_MODULE_LIST    = "{0:dd/MM/yy HH:mm:ss} Client Grab Module List  {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_MODULE_DETAILS      = "{0:dd/MM/yy HH:mm:ss} ModuleName {1} {2,-8} {3}";

        public static string LOGFMT_UNGRAB_MODULE       = "{0:dd/MM/yy HH:mm:ss} Client Ungrab Module {1,-15} {2,-6} {3,-12} {4} {5} {6}";
        public static string LOGFMT_UNGRAB_ALL          = "{0:dd/MM/yy HH:mm:ss} Client Ungrab All Modules {1,-15} {2,-6} {3,-12} {4}";

        public static string LOGFMT_BORROW              = "{0:dd/MM/yy HH:mm:ss} License Borrow {1,-15} {2,-6} {3,-12} {4}";
        public static string LOGFMT_RETURN              = "{0:dd/MM/yy HH:mm:ss} License Return {1,-15} {2,-6} {3,-12} {4}";

        public static string LOGFMT_AUTO_RETURN         = "{0:dd/MM/yy HH:mm:ss} License AutoReturn {1,-15} {2,-12} {3}";

        public static string LOGFMT_REMOVE_USER         = "{0:dd/MM/yy HH:mm:ss} Remove User {1,-15} {2,-16} {3}";
    }
}
