/*
 * Holds composite format strings for the server's log lines, each filled by string.Format with the
 * current time as argument 0. The time renders as day/month/two-digit year with milliseconds. An
 * alignment such as {1,-15} left-justifies its argument in at least 15 characters, so columns line
 * up across lines.
 */
namespace Lormefen
{
    public class LogFormat
    {
        public static string LOGFMT_SERVER_START   = "{0:dd/MM/yy HH:mm:ss.fff} Server Start {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_SERVER_STOP = "{0:dd/MM/yy HH:mm:ss.fff} Server Stop {1,-15} {2,-6} {3,-12} {4}";
        public static string LOGFMT_SERVER_PROBLEM = "{0:dd/MM/yy HH:mm:ss.fff} Server Error {1,-15} {2,-6} {3} {4}";

        /// <summary>
        /// Used by HostIdSrv with the time and the text from TraceSrv.ErrorCodeToLogString.
        /// </summary>
        public static string LOGFMT_HB_PROBLEM = "{0:dd/MM/yy HH:mm:ss.fff} HB Error {1}";

        public static string LOGFMT_CONNECTION_START  = "{0:dd/MM/yy HH:mm:ss.fff} Connection Start {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_CONNECTION_END  = "{0:dd/MM/yy HH:mm:ss.fff} Connection End {1,-15} {2,-6}";

        public static string LOGFMT_GRAB_MODULE = "{0:dd/MM/yy HH:mm:ss.fff} Client Grab Module  {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_GRAB_MODULE_LIST = "{0:dd/MM/yy HH:mm:ss.fff} Client Grab Module List  {1,-15} {2,-6} {3,-12} {4} {5}";
        public static string LOGFMT_MODULE_DETAILS = "{0:dd/MM/yy HH:mm:ss.fff} ModuleName {1} {2,-8} {3}";
        public static string LOGFMT_UNGRAB_MODULE = "{0:dd/MM/yy HH:mm:ss.fff} Client Ungrab Module {1,-15} {2,-6} {3,-12} {4} {5} {6}";
        public static string LOGFMT_UNGRAB_ALL  = "{0:dd/MM/yy HH:mm:ss.fff} Client Ungrab All Modules {1,-15} {2,-6} {3,-12} {4}";

        public static string LOGFMT_BORROW = "{0:dd/MM/yy HH:mm:ss.fff} License Borrow {1,-15} {2,-6} {3,-12} {4}";
        public static string LOGFMT_RETURN = "{0:dd/MM/yy HH:mm:ss.fff} License Return {1,-15} {2,-6} {3,-12} {4}";
        /// <summary>
        /// Used by TraceSrv.AutoReturn with the user name, the licence file name and the OK or ERR
        /// result.
        /// </summary>
        public static string LOGFMT_AUTO_RETURN = "{0:dd/MM/yy HH:mm:ss.fff} License AutoReturn {1,-15} {2,-12} {3}";

        public static string LOGFMT_REMOVE_USER = "{0:dd/MM/yy HH:mm:ss.fff} Remove User {1,-15} {2,-16} {3}";
    }
}
