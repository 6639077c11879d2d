/*
 * Drives a live view by chaining snap requests. RunLive subscribes to the scanner's
 * SnapImageRecieved event and asks all cameras for a snap. Each arriving image goes to the
 * combined event if anyone subscribes to it, and otherwise to the left or right event by camera
 * ID. A right-camera image arriving while running triggers the next request with the current
 * settings. RequestStop detaches the handler and clears the flag, which ends the chain.
 */
using MelnoFen.UserControls;
using SelsaVex;

namespace MelnoFen
{
    internal class LiveThreadClass
    {
        public delegate void UpdateSnapImageDelegate (VelnonorImage img);
        public delegate void UpdateSnapImageLeftDelegate(VelnonorImage img);
        public delegate void UpdateSnapImageRightDelegate(VelnonorImage img);

        //Events
        public event UpdateSnapImageDelegate UpdateSnapImage;
        public event UpdateSnapImageLeftDelegate UpdateSnapImageLeft;
        public event UpdateSnapImageRightDelegate UpdateSnapImageRight;

        //Class Variables
        private UserControlMainWindow Main;
        private bool Targets;
        private int Exp;
        private int Intensity;
        /// <summary>
        /// Gates the chain: while true, each right-camera image leads to another snap request.
        /// </summary>
        private volatile bool _runningLive;

        public LiveThreadClass (UserControlMainWindow main, bool targets, int exp, int intensity)
        {
            Main = main;
            Targets = targets;
            Exp = exp;
            Intensity = intensity;
        }

        /// <summary>
        /// The fields are read at the next GetSnapImage call, so new values apply from the
        /// following snap, not the one already requested.
        /// </summary>
        public void UpdateVariables (bool targets, int exp, int intensity)
        {
            Targets = targets;
            Exp = exp;
            Intensity = intensity;
        }

        public void RunLive ()
        {
            if (Main.Scanner.IsConnected())
            {
                _runningLive = true;
                Main.Scanner.SnapImageRecieved += SnapImageReady;
                Main.Scanner.GetSnapImage(Targets, Exp, Intensity,Cameras.All);
            }
        }

        public void RequestStop()
        {
            Main.Scanner.SnapImageRecieved -= SnapImageReady;
            _runningLive = false;
        }

        private void SnapImageReady(VelnonorImage img)
        {
            // A combined subscriber takes precedence: while UpdateSnapImage has a handler, the
            // left and right events are never raised.
            if (UpdateSnapImage != null) UpdateSnapImage(img);
            else if (img.GetCameraID() == Cameras.Left)
            {
                UpdateSnapImageLeft?.Invoke(img);
            }
            else if (img.GetCameraID() == Cameras.Right)
            {
                UpdateSnapImageRight?.Invoke(img);
            }

            // Only a Right image continues the loop, so a Left image alone never issues a new
            // request.
            if (_runningLive && img.GetCameraID() == Cameras.Right) RunLiveContinue();
        }

        public void RunLiveContinue()
        {
            if (Main.Scanner.IsConnected() && _runningLive)
            {
                Main.Scanner.GetSnapImage(Targets, Exp, Intensity);
            }
        }
    }
}
