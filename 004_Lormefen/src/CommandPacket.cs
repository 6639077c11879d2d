/*
 * Completes one asynchronous read from a monitor client and splits its ASCII text on colons into a
 * command and its arguments. The caller passes this packet as the BeginRead state, and the read
 * callback calls ParseCommand.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.IO;
using DraroLia;

namespace Lormefen
{
    public class CommandPacket
    {
        public int readBytes = 0;
        public string Command;
        public string[] Args;
        public byte[] readBuffer;
        public BinaryWriter binWriter;
        public NetworkStream readStream;

        public CommandPacket(NetworkStream networkStream, BinaryWriter writer)
        {
            binWriter = writer;
            readStream = networkStream;
            // A single read fills at most 256 bytes, so longer input arrives in later reads.
            readBuffer = new byte[256];
        }

        internal bool ParseCommand(IAsyncResult result)
        {
            try
            {
                readBytes = readStream.EndRead(result);
                if (readBytes <= 0)
                    return false;

                var data = Encoding.ASCII.GetString(this.readBuffer, 0, readBytes);
                var msg = data.Split(new char[]{':'});

                if (msg.IsNullOrEmpty())
                    return false;

                // For "REMOVEUSER:a:b", Command is "REMOVEUSER" and Args is ["a","b"]; text with
                // no colon gives an empty Args.
                this.Command = msg[0];
                this.Args = msg.Skip(1).ToArray();
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
