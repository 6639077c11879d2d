/*
 * Relays imager status reports from the main window's scanner through its own UpdateScannerStatus
 * event. RunListen separately blocks its caller until the connection drops or RequestStop is
 * called.
 */
using System.Threading;
using SelsaVex;

namespace MelnoFen
{
    public class ListeningThreadClass
    {
        public delegate void UpdateScannerStatusDelegate(Velnonor3DImagerStatus stats);

        //Events
        public event UpdateScannerStatusDelegate UpdateScannerStatus;

        //Class Variables
        private MelnoFen.UserControls.UserControlMainWindow Main;

        public bool _listening;

        public ListeningThreadClass(MelnoFen.UserControls.UserControlMainWindow main)
        {
            Main = main;
            // Forwarding is wired here in the constructor, so status updates are relayed whether
            // or not RunListen is running.
            Main.Scanner.ImagerStatusUpdate += Scanner_ImagerStatusUpdate;
        }

        public void Scanner_ImagerStatusUpdate(Velnonor3DImagerStatus value)
        {
            if (UpdateScannerStatus != null) { UpdateScannerStatus(value); }
        }

        public void RunListen()
        {
            _listening = true;
            // Both conditions are checked only once per second, so the loop can end up to a second
            // after disconnection or RequestStop.
            while (Main.IsConnected && _listening)
            {
                Thread.Sleep(1000);
            }
        }

        public void RequestStop()
        {
            _listening = false;
        }
    }
}
