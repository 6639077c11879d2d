using System.Diagnostics;
using System.IO;
using System.Net;

namespace Lormefen
{
    /// <summary>
    /// Writes trace output as an HTML page: a title header, then one line per trace line.
    /// </summary>
    public class HTMLTraceListener : TextWriterTraceListener
    {
        public HTMLTraceListener(Stream stream) : base(stream)
        {
        }

        public void WriteHeader(string title)
        {
            Writer.WriteLine("<html><head><title>{0}</title></head><body><h1>{0}</h1>", WebUtility.HtmlEncode(title));
        }

        public override void WriteLine(string message)
        {
            WriteIndent();
            Writer.WriteLine(WebUtility.HtmlEncode(message) + "<br/>");
        }

        public override void Close()
        {
            if (Writer != null)
            {
                Writer.WriteLine("</body></html>");
            }
            base.Close();
        }
    }
}
