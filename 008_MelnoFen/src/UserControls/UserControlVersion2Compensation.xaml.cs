using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using MelnoFen.UserControls;
using SelsaVex;
using Point = System.Windows.Point;

namespace MelnoFen.UserControls
{
    public partial class UserControlVersion2Compensation : System.Windows.Controls.UserControl, ICompensationUserControl
    {
        /// <summary>
        /// True from OnRunLiveStart until OnRunLiveStop. Both methods test it, so the several
        /// screen updates that call start create only one live thread, and stop does nothing when
        /// no thread is running.
        /// </summary>
        public bool RunningLive { get; set; }
                               
        /// <summary>
        /// Registered with a default of true. PreparePrePosition sets it to true and
        /// UpdateScreenForNext sets it to false, so the value changes between the pre-positioning
        /// screen and the step screens.
        /// </summary>
        public static readonly DependencyProperty EnableCrossHairDisplayProperty = DependencyProperty.Register("EnableCrossHairDisplay", typeof(bool), typeof(UserControlVersion2Compensation), new UIPropertyMetadata(true));
        public bool EnableCrossHairDisplay
        {
            get
            {
                return (bool)GetValue(EnableCrossHairDisplayProperty);
            }

            set
            {
                SetValue(EnableCrossHairDisplayProperty, value);
            }
        }

        /// <summary>
        /// Starts at 0 and is rewritten by SetDefaultRect each time a left frame arrives, so it
        /// follows the current rendered size of the live image.
        /// </summary>
        public static readonly DependencyProperty RectSizeProperty = DependencyProperty.Register("RectSize", typeof(Int32), typeof(UserControlVersion2Compensation), new UIPropertyMetadata(0));
        public int RectSize
        {
            get
            {
                return (int)GetValue(RectSizeProperty);
            }
            set
            {
                SetValue(RectSizeProperty, value);
            }
        }

        /// <summary>
        /// Static, so every instance of this control shares it. OnRunLiveStop joins whichever
        /// thread was started last.
        /// </summary>
        static Thread _liveThread;
        /// <summary>
        /// Worker whose RunLive method is the body of _liveThread and whose frame events feed the
        /// two live images. UpdateConnection replaces it.
        /// </summary>
        LiveThreadClass _liveClass;

        /// <summary>
        /// Built in code rather than in markup, these show the reference picture for the current
        /// step. They move between LowerPanelRight/LowerPanelLeft and WholePanel as the screens
        /// change.
        /// </summary>
        Image _imgDispRight;
        Image _imgDispLeft;

        /// <summary>
        /// Holds 0 after a reset, 6 during pre-positioning, 1 to 23 during the steps, and 100 when
        /// the scanner reports that processing follows.
        /// </summary>
        int _currentPosition;

        /// <summary>
        /// Last position whose number was drawn. The value -1, set at start and on reconnect, means
        /// no number has been drawn yet.
        /// </summary>
        int _lastCurrentPosition;

        /// <summary>
        /// Main has to be assigned before Initialize, because the LiveThreadClass created there is
        /// given Main.
        /// </summary>
        public UserControlVersion2Compensation(UserControlMainWindow main)
        {
            Main = main;
            Initialize();
        }

        public UserControlMainWindow Main { get; set; }

        void Initialize()
        {
            // Set before InitializeComponent so that bindings in the markup resolve against this
            // control's own properties from the start.
            DataContext = this;

            InitializeComponent();

            // Uniform stretch keeps the picture's aspect ratio while it is scaled to fit and
            // centred in its panel.
            _imgDispRight = new System.Windows.Controls.Image()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Stretch = Stretch.Uniform
            };

            _imgDispLeft = new System.Windows.Controls.Image()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Stretch = Stretch.Uniform
            };

            RunningLive = false;
            _lastCurrentPosition = -1;
            // The frame handlers are attached here, before OnRunLiveStart can start RunLive, so
            // the first frame already has somewhere to go.
            _liveClass = new LiveThreadClass(Main, false, 20, 100);
            _liveClass.UpdateSnapImageLeft += UpdateSnapImageLeft;
            _liveClass.UpdateSnapImageRight += UpdateSnapImageRight;
        }

        public void UpdateConnection()
        {
            // Stopping has to happen before _liveClass is replaced, because OnRunLiveStop sends
            // RequestStop to the current instance and joins its thread.
            OnRunLiveStop();
            RunningLive = false;
            _lastCurrentPosition = -1;
            // Creates a fresh worker with the same arguments as Initialize and wires it to the
            // same frame handlers.
            _liveClass = new LiveThreadClass(Main, false, 20, 100);
            _liveClass.UpdateSnapImageLeft += UpdateSnapImageLeft;
            _liveClass.UpdateSnapImageRight += UpdateSnapImageRight;
        }

        /// <summary>
        /// A null image leaves RectSize unchanged.
        /// </summary>
        private void SetDefaultRect(BitmapSource image)
        {
            if (image != null)
            {
                // Example: for a bitmap 1000 pixels high shown in a control 400 units high, pixel
                // row 250 maps to 250 / 1000 * 400 = 100, so RectSize becomes 100.
                Point position = PixelPointToScreenPoint(image, new Point(0, 250));
                RectSize = (int)position.Y;
            }
        }

        /// <summary>
        /// Scales a pixel coordinate by the ratio of rendered size to pixel size. The sizes come
        /// from imgLiveRight whichever side's bitmap is passed in, and before layout ActualWidth
        /// and ActualHeight are 0, which gives (0, 0).
        /// </summary>
        private Point PixelPointToScreenPoint(BitmapSource image, Point pixPoint)
        {
            BitmapSource bitmap = image;
            double wpfWidth = imgLiveRight.ActualWidth;
            double wpfHeight = imgLiveRight.ActualHeight;

            return new Point(
              pixPoint.X / bitmap.PixelWidth * wpfWidth,
              pixPoint.Y / bitmap.PixelHeight * wpfHeight);
        }

        /// <summary>
        /// Positions 1 to 23 map to Left/L1.jpg through Left/L23.jpg and 25 maps to Complete.jpg.
        /// Any other value, such as 0, 24 or 100, falls back to ImageBackground.bmp.
        /// </summary>
        public BitmapImage GetImagesLeft(int position)
        {
            string location = "";

            switch (position)
            {
                case 25:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Complete.jpg";
                    break;
                case 1:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L1.jpg";
                    break;
                case 2:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L2.jpg";
                    break;
                case 3:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L3.jpg";
                    break;
                case 4:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L4.jpg";
                    break;
                case 5:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L5.jpg";
                    break;
                case 6:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L6.jpg";
                    break;
                case 7:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L7.jpg";
                    break;
                case 8:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L8.jpg";
                    break;
                case 9:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L9.jpg";
                    break;
                case 10:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L10.jpg";
                    break;
                case 11:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L11.jpg";
                    break;
                case 12:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L12.jpg";
                    break;
                case 13:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L13.jpg";
                    break;
                case 14:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L14.jpg";
                    break;
                case 15:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L15.jpg";
                    break;
                case 16:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L16.jpg";
                    break;
                case 17:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L17.jpg";
                    break;
                case 18:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L18.jpg";
                    break;
                case 19:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L19.jpg";
                    break;
                case 20:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L20.jpg";
                    break;
                case 21:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L21.jpg";
                    break;
                case 22:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L22.jpg";
                    break;
                case 23:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Left/L23.jpg";
                    break;
                default:
                    location = @"pack://application:,,,/MelnoFen;component/Images/ImageBackground.bmp";
                    break;
            }
            // A pack URI is absolute, so RelativeOrAbsolute parses it as absolute.
            Uri target = new Uri(location, UriKind.RelativeOrAbsolute);

            // The BitmapImage(Uri) constructor loads the picture from the application resource
            // named by the pack URI.
            BitmapImage image = new BitmapImage(target);
            return image;
        }

        /// <summary>
        /// Same mapping as GetImagesLeft, but taken from the Right folder: 1 to 23, then 25 for
        /// Complete.jpg, with the background image for anything else.
        /// </summary>
        public BitmapImage GetImagesRight(int position)
        {
            string location = "";

            switch (position)
            {
                case 25:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Complete.jpg";
                    break;
                case 1:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R1.jpg";
                    break;
                case 2:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R2.jpg";
                    break;
                case 3:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R3.jpg";
                    break;
                case 4:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R4.jpg";
                    break;
                case 5:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R5.jpg";
                    break;
                case 6:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R6.jpg";
                    break;
                case 7:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R7.jpg";
                    break;
                case 8:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R8.jpg";
                    break;
                case 9:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R9.jpg";
                    break;
                case 10:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R10.jpg";
                    break;
                case 11:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R11.jpg";
                    break;
                case 12:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R12.jpg";
                    break;
                case 13:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R13.jpg";
                    break;
                case 14:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R14.jpg";
                    break;
                case 15:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R15.jpg";
                    break;
                case 16:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R16.jpg";
                    break;
                case 17:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R17.jpg";
                    break;
                case 18:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R18.jpg";
                    break;
                case 19:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R19.jpg";
                    break;
                case 20:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R20.jpg";
                    break;
                case 21:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R21.jpg";
                    break;
                case 22:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R22.jpg";
                    break;
                case 23:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Right/R23.jpg";
                    break;
                default:
                    location = @"pack://application:,,,/MelnoFen;component/Images/ImageBackground.bmp";
                    break;
            }
            Uri target = new Uri(location, UriKind.RelativeOrAbsolute);

            BitmapImage image = new BitmapImage(target);
            return image;
        }

        /// <summary>
        /// Unlike the left and right lookups, this one gives Complete.jpg for 120, so the value 25
        /// falls to the default background image. Positions 1 to 23 select the matching calibration
        /// plate picture.
        /// </summary>
        public BitmapImage GetPositionImage(int position)
        {
            string location = "";

            switch (position)
            {
                case 120:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Complete.jpg";
                    break;
                case 1:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate01.png";
                    break;
                case 2:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate02.png";
                    break;
                case 3:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate03.png";
                    break;
                case 4:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate04.png";
                    break;
                case 5:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate05.png";
                    break;
                case 6:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate06.png";
                    break;
                case 7:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate07.png";
                    break;
                case 8:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate08.png";
                    break;
                case 9:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate09.png";
                    break;
                case 10:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate10.png";
                    break;
                case 11:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate11.png";
                    break;
                case 12:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate12.png";
                    break;
                case 13:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate13.png";
                    break;
                case 14:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate14.png";
                    break;
                case 15:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate15.png";
                    break;
                case 16:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate16.png";
                    break;
                case 17:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate17.png";
                    break;
                case 18:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate18.png";
                    break;
                case 19:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate19.png";
                    break;
                case 20:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate20.png";
                    break;
                case 21:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate21.png";
                    break;
                case 22:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate22.png";
                    break;
                case 23:
                    location = @"pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate/CalibrationPlate23.png";
                    break;
                default:
                    location = @"pack://application:,,,/MelnoFen;component/Images/ImageBackground.bmp";
                    break;
            }
            Uri target = new Uri(location, UriKind.RelativeOrAbsolute);

            BitmapImage image = new BitmapImage(target);
            return image;
        }

        public void OnRunLiveStart()
        {
            // This guard makes repeated calls harmless. PrepareFirstPosition calls start and then
            // UpdateScreenForNext calls it again, and only the first call creates a thread.
            if (RunningLive == false)
            {
                // The live images are shown again here because the processing, success and failure
                // screens hide them.
                imgLiveRight.Visibility = Visibility.Visible;
                imgLiveLeft.Visibility = Visibility.Visible;

                RunningLive = true;
                ThreadStart liveStart = _liveClass.RunLive;

                // A new Thread is created on each start, because a Thread object cannot be
                // restarted once it has finished.
                _liveThread = new Thread(liveStart);
                _liveThread.Start();
            }
        }

        /// <summary>
        /// Blocks the caller until the live thread has ended. Nothing happens when live view is not
        /// running.
        /// </summary>
        public void OnRunLiveStop()
        {
            if (RunningLive == true)
            {
                RunningLive = false;
                _liveClass.RequestStop();
                // Frame handlers use the synchronous Dispatcher.Invoke, so a worker can be blocked
                // waiting for the UI thread while the UI thread waits here. Joining in 10 ms
                // slices and pumping the dispatcher between them lets that pending update finish
                // so the worker can see the stop request and exit.
                while (!_liveThread.Join(10))
                {
                    // Lets a pending frame update from the live thread run on the UI thread.
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate() { }));
                }
            }
        }

        /// <summary>
        /// Copies a GDI+ bitmap into a WPF BitmapImage by encoding it as BMP into memory and
        /// decoding that stream. Because the pixels are copied into the stream, the caller can
        /// dispose the source bitmap afterwards.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage LoadBitmap(System.Drawing.Bitmap source)
        {
            MemoryStream ms = new MemoryStream();
            // Save leaves the stream positioned at its end.
            source.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            // The stream is rewound so that the decoder reads from the first byte rather than from
            // the end of the data.
            ms.Position = 0;
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            // The stream is assigned between BeginInit and EndInit. The image keeps a reference to
            // it as its source.
            image.StreamSource = ms;
            image.EndInit();
            return image;
        }

        /// <summary>
        /// Raised on the live thread. Invoke blocks that thread until the UI thread has shown the
        /// frame, so a new frame is not requested before the previous one is displayed.
        /// </summary>
        void UpdateSnapImageRight(VelnonorImage img)
        {
            imgLiveRight.Dispatcher.Invoke(DispatcherPriority.Normal,
                     new Action(
                     delegate()
                     {
                         System.Drawing.Bitmap bitmap = img.GetBitmap(false);
                         System.Windows.Media.Imaging.BitmapImage image = LoadBitmap(bitmap);
                         imgLiveRight.Source = image;
                         // Disposed only after LoadBitmap has copied its data, so the GDI+
                         // resources of each frame are freed at once.
                         bitmap.Dispose();
                         return;
                     }
               ));
        }

        /// <summary>
        /// Works like UpdateSnapImageRight, and in addition recomputes RectSize from each left
        /// frame.
        /// </summary>
        void UpdateSnapImageLeft(VelnonorImage img)
        {
            imgLiveLeft.Dispatcher.Invoke(DispatcherPriority.Normal,
                     new Action(
                     delegate()
                     {
                         System.Drawing.Bitmap bitmap = img.GetBitmap(false);
                         System.Windows.Media.Imaging.BitmapImage image = LoadBitmap(bitmap);
                         imgLiveLeft.Source = image;
                         bitmap.Dispose();
                         // Run after Source is set, so the size comes from the frame just shown.
                         SetDefaultRect(image);
                         return;
                     }
               ));
        }

        #region Run Functions
        /// <summary>
        /// Handler for the scanner's RunCompensationPositionComplete event. It either moves to the
        /// next step or ends the run. Example: Complete false with Next = 7 sets position 7 and
        /// shows L7.jpg, R7.jpg and CalibrationPlate07.png.
        /// </summary>
        public void UpdateRunCompensationPosition(VelnonorCompensationResults results)
        {
            if (results.Complete == false)
            {
                _currentPosition = results.Next;
                // Next = 100 shows the processing screen and keeps the handler attached, so the
                // later event with Complete true still reaches this method.
                if (_currentPosition == 100)
                {
                    UpdateScreenForProcessing();
                }
                else
                {
                    // Detached before the next step because RunPosition attaches the handler again
                    // on each click. Without this, each event would call the handler once per
                    // earlier step.
                    Main.Scanner.RunCompensationPositionComplete -= UpdateRunCompensationPosition;
                    UpdateScreenForNext();
                }
            }
            else
            {
                // The run is over, so the handler is removed whichever result follows.
                Main.Scanner.RunCompensationPositionComplete -= UpdateRunCompensationPosition;

                if (results.Success)
                {
                    UpdateScreenForSuccess();
                }
                else
                {
                    UpdateScreenForFailure();
                }
            }

        }

        private void RestartButton_Click(object sender, RoutedEventArgs e)
        {
            // Next stays disabled when DeviceReady is 1, the same case in which
            // UpdateScreenForBegin shows the Temperature_Unstable_Error text.
            if (Main.DeviceReady == 1)
            {
                NextButton.IsEnabled = false;
            }
            else
            {
                NextButton.IsEnabled = true;
            }
            _currentPosition = 0;
            Main.NextButtonText = Properties.Resources.BEGIN;
            // Returns to Begin, so the next Next click turns the range indicators on again through
            // RunPositioning.
            Main._state = CompensationStates.Begin;

            RestartButton.Visibility = Visibility.Hidden;
            RestartButton.IsEnabled = false;
            // Contains checks are used because a restart can come while the images sit in the
            // lower panels or after the result screens have already removed them.
            if (LowerPanelRight.Children.Contains(_imgDispRight))
            {
                LowerPanelRight.Children.Remove(_imgDispRight);
            }
            if (LowerPanelLeft.Children.Contains(_imgDispLeft))
            {
                LowerPanelLeft.Children.Remove(_imgDispLeft);
            }
            Main.UpdateScreenForRestart();
        }

        /// <summary>
        /// Dispatches on Main._state. Processing has no branch, so a click during processing does
        /// nothing.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            if (Main._state == CompensationStates.Begin)
            {
                this.RunPositioning();
            }
            else if (Main._state == CompensationStates.Position)
            {
                // Turns the range indicators off without attaching RangeIndicatorsResponse, so
                // this request's completion is not handled here.
                Main.Scanner.SetRangeIndicators(false);
                PrepareFirstPosition();
            }
            else if (Main._state == CompensationStates.Done)
            {
                Main._myParent.Close();
            }
            else if (Main._state == CompensationStates.Steps)
            {
                RunPosition();
            }
        }

        public void DummyResponse(Boolean result)
        {
        }
        #endregion

        #region Screen Update

        /// <summary>
        /// Shows the pre-positioning screen with the images for position 6 and starts live view.
        /// Dispatcher.Invoke lets it be called from the scanner callback in
        /// RangeIndicatorsResponse.
        /// </summary>
        private void PreparePrePosition()
        {
            this.imgLiveRight.Dispatcher.Invoke(DispatcherPriority.Normal,
                (Action)(() =>
                {

                    this.OnRunLiveStart();

                    EnableCrossHairDisplay = true;
                    _currentPosition = 6;
                    var bitmapRight = GetImagesRight(_currentPosition);
                    _imgDispRight.Source = bitmapRight;

                    // Assumes _imgDispRight has no panel parent yet, because a WPF element can
                    // belong to only one panel. Restart and the result screens take it out first.
                    LowerPanelRight.Children.Add(_imgDispRight);


                    var bitmap = GetImagesLeft(_currentPosition);
                    _imgDispLeft.Source = bitmap;

                    LowerPanelLeft.Children.Add(_imgDispLeft);

                    BitmapImage bmpPos = GetPositionImage(_currentPosition);
                    imgLinePositions.Source = bmpPos;

                    this.DirectionsLabel1.Inlines.Clear();
                    // The current position, 6 here, is put into the POSITIONING_DIRECTIONS_V2
                    // format string.
                    this.DirectionsLabel1.Inlines.Add(new Run(string.Format(Properties.Resources.POSITIONING_DIRECTIONS_V2, _currentPosition)));

                    Main.NextButtonText = Properties.Resources.POSITIONED;
                    // With the state set to Position, the next Next click switches the indicators
                    // off and calls PrepareFirstPosition.
                    Main._state = CompensationStates.Position;
                    RestartButton.Visibility = Visibility.Visible;
                }));

        }

        /// <summary>
        /// Shows either a blocking error or the start directions depending on Main.DeviceReady.
        /// When the device is usable, it sets Position and requests the range indicators at once,
        /// so no separate Begin click is needed.
        /// </summary>
        public void UpdateScreenForBegin()
        {
            if (Main.DeviceReady == 1)
            {
                this.DirectionsLabel1.Inlines.Clear();
                this.DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.Temperature_Unstable_Error));
                this.NextButton.IsEnabled = false;
            }
            else
            {
                // If the scanner is not connected, RunPositioning does nothing and the screen
                // stays in Position with BEGIN_DIRECTIONS shown.
                Main._state = CompensationStates.Position;
                this.RunPositioning();
                this.DirectionsLabel1.Inlines.Clear();
                this.DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.BEGIN_DIRECTIONS));
                this.NextButton.IsEnabled = true;
            }
            _currentPosition = 0;
            RestartButton.Visibility = Visibility.Hidden;
            RestartButton.IsEnabled = false;
        }

        /// <summary>
        /// Draws the screen for _currentPosition: reference images, the calibration plate picture,
        /// and the directions with the position number in large type. It then restarts the live
        /// view that RunPosition stopped.
        /// </summary>
        private void UpdateScreenForNext()
        {
            this.imgLiveRight.Dispatcher.Invoke(DispatcherPriority.Normal,
                (Action)(() =>
                {
                    // Focus puts keyboard input on the Next button for the step that follows.
                    NextButton.Focus();
                    EnableCrossHairDisplay = false;
                    NextButton.IsEnabled = true;
                    RestartButton.IsEnabled = true;

                    var bitmapRight = GetImagesRight(_currentPosition);

                    _imgDispRight.Source = bitmapRight;

                    var bitmapLeft = GetImagesLeft(_currentPosition);
                    _imgDispLeft.Source = bitmapLeft;

                    BitmapImage bmpPos = GetPositionImage(_currentPosition);
                    imgLinePositions.Source = bmpPos;

                    DirectionsLabel1.Inlines.Clear();
                    this.DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.PLACEMENT_DIRECTIONS_PART1));

                    // Example: going from step 2 to 3 draws 3 in green. If the scanner answers
                    // with 3 again, the number turns red.
                    SolidColorBrush currenterror = Brushes.Green;
                    if (_currentPosition == _lastCurrentPosition)
                    {
                        currenterror = Brushes.Red;
                    }
                    _lastCurrentPosition = _currentPosition;

                    this.DirectionsLabel1.Inlines.Add(new Span(new Run(_currentPosition.ToString())) { Foreground = currenterror, FontSize = 25 });
                    this.DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.PLACEMENT_DIRECTIONS_PART2));

                    // Does nothing when live view is already running, as it is right after
                    // PrepareFirstPosition.
                    this.OnRunLiveStart();
                    NextButton.Focus();
                }));


        }

        /// <summary>
        /// Ends the run: the state becomes Done and Next turns into Exit. The right-hand
        /// Complete.jpg image is moved into WholePanel.
        /// </summary>
        private void UpdateScreenForSuccess()
        {
            this.imgLiveRight.Dispatcher.Invoke(DispatcherPriority.Normal,
                (Action)(() =>
                {
                    NextButton.IsEnabled = true;
                    Main.NextButtonText = Properties.Resources.EXIT;
                    Main._state = CompensationStates.Done;

                    RestartButton.IsEnabled = true;

                    var bitmapRight = GetImagesRight(25);

                    _imgDispRight.Source = bitmapRight;

                    var bitmapLeft = GetImagesLeft(25);
                    _imgDispLeft.Source = bitmapLeft;

                    this.DirectionsLabel1.Inlines.Clear();
                    this.DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.COMPLETE));

                    // Live view is stopped and hidden before the panels are rebuilt.
                    OnRunLiveStop();
                    imgLiveRight.Visibility = Visibility.Hidden;
                    imgLiveLeft.Visibility = Visibility.Hidden;
                    _currentPosition = 0;

                    // Removed from the lower panels first because an element with a parent cannot
                    // be added to WholePanel.
                    LowerPanelRight.Children.Remove(_imgDispRight);
                    LowerPanelLeft.Children.Remove(_imgDispLeft);

                    if (WholePanel.Children.Count > 0)
                    {
                        WholePanel.Children.Clear();
                    }
                    // Only the right image is shown. The left image gets Complete.jpg but is left
                    // outside every panel.
                    WholePanel.Children.Add(_imgDispRight);
                }));

        }

        /// <summary>
        /// Shows a results screen built with false in WholePanel after freeing the lower panels.
        /// Buttons are re-enabled and the state becomes Done, so the next Next click closes the parent window.
        /// </summary>
        private void UpdateScreenForFailure()
        {
            // Invoke lets this run from the scanner's completion callback while the UI changes
            // happen on the UI thread.
            this.imgLiveRight.Dispatcher.Invoke(DispatcherPriority.Normal,
                (Action)(() =>
                {
                    NextButton.IsEnabled = true;
                    Main.NextButtonText = Properties.Resources.EXIT;
                    Main._state = CompensationStates.Done;
                    RestartButton.IsEnabled = true;

                    var bitmapRight = GetImagesRight(25);

                    _imgDispRight.Source = bitmapRight;

                    var bitmapLeft = GetImagesLeft(25);
                    _imgDispLeft.Source = bitmapLeft;

                    this.DirectionsLabel1.Inlines.Clear();
                    this.DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.FAILURE));

                    OnRunLiveStop();
                    imgLiveRight.Visibility = Visibility.Hidden;
                    imgLiveLeft.Visibility = Visibility.Hidden;
                    _currentPosition = 0;

                    LowerPanelRight.Children.Remove(_imgDispRight);
                    LowerPanelLeft.Children.Remove(_imgDispLeft);

                    if (WholePanel.Children.Count > 0)
                    {
                        WholePanel.Children.Clear();
                    }

                    // The results screen is built with false, the value this failure path passes.
                    UserControlResultsScreen results = new UserControlResultsScreen(false);
                    WholePanel.Children.Add(results);
                }));

        }
        /// <summary>
        /// Enters the Steps state at position 1, restoring the lower panels if a previous result
        /// screen emptied them, and then draws the first step.
        /// </summary>
        private void PrepareFirstPosition()
        {
            this.imgLiveRight.Dispatcher.Invoke(DispatcherPriority.Normal,
               (Action)(() =>
               {

                   this.OnRunLiveStart();

                   // Clearing WholePanel also frees _imgDispRight if the success screen left it
                   // there, so it can go back into LowerPanelRight.
                   if (WholePanel.Children.Count > 0)
                   {
                       WholePanel.Children.Clear();
                   }

                   // An image is added only when the panel is empty, so an image still in place is
                   // not added a second time.
                   if (LowerPanelRight.Children.Count == 0)
                   {
                       LowerPanelRight.Children.Add(_imgDispRight);
                   }

                   if (LowerPanelLeft.Children.Count == 0)
                   {
                       LowerPanelLeft.Children.Add(_imgDispLeft);
                   }

                   Main.NextButtonText = Properties.Resources.NEXT;
                   Main._state = CompensationStates.Steps;
                   _currentPosition = 1;
                   RestartButton.Visibility = Visibility.Visible;
                   // Called from inside this dispatcher delegate. Invoke is synchronous, so the
                   // step screen is drawn before this method returns.
                   UpdateScreenForNext();
               }));
        }

        /// <summary>
        /// Sends the current placement to the scanner. The buttons stay disabled until
        /// UpdateRunCompensationPosition redraws a screen, and when the scanner is not connected
        /// they stay disabled.
        /// </summary>
        private void RunPosition()
        {
            if (RunningLive) {
                // Live view stops before the scanner runs. UpdateScreenForNext starts it again for
                // the following step.
                OnRunLiveStop();
            }
            NextButton.IsEnabled = false;
            RestartButton.IsEnabled = false;

            if (Main.Scanner.IsConnected())
            {
                // Attached before the request so that a completion raised during
                // RunCompensationPosition still reaches the handler.
                Main.Scanner.RunCompensationPositionComplete += new RunCompensationPositionCompleteDelegate(UpdateRunCompensationPosition);
                Main.Scanner.RunCompensationPosition();
            }

        }

        /// <summary>
        /// Shown when the scanner reports 100. It hides live view, moves the reference images out
        /// and lays the processing screen over WholePanel.
        /// </summary>
        private void UpdateScreenForProcessing()
        {
            this.imgLiveRight.Dispatcher.Invoke(DispatcherPriority.Normal,
                    (Action)(() =>
                    {

                        this.DirectionsLabel1.Inlines.Clear();
                        this.DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.StandByForResults));

                        // In Processing, NextButton_Click has no branch, so Next clicks are
                        // ignored until the success or failure screen sets Done.
                        Main._state = CompensationStates.Processing;

                        imgLiveRight.Visibility = Visibility.Hidden;
                        imgLiveLeft.Visibility = Visibility.Hidden;

                        LowerPanelRight.Children.Remove(_imgDispRight);
                        LowerPanelLeft.Children.Remove(_imgDispLeft);

                        UserControlProcessingScreen processingScreen = new UserControlProcessingScreen();
                        // Added without clearing WholePanel. The success and failure screens clear
                        // it before they add their own content.
                        WholePanel.Children.Add(processingScreen);

                    }));
        }
        #endregion
        /// <summary>
        /// Asks the scanner to switch the range indicators on and lets RangeIndicatorsResponse pick
        /// the next screen. When the scanner is not connected, nothing is requested.
        /// </summary>
        public void RunPositioning()
        {
            if (Main.Scanner.IsConnected())
            {
                // Attached first so that even an immediate completion is handled.
                Main.Scanner.SetRangeIndicatorsComplete += new SetRangeIndicatorsCompleteDelegate(RangeIndicatorsResponse);
                Main.Scanner.SetRangeIndicators(true);
            }
        }

        /// <summary>
        /// Completion handler for switching the indicators on: true moves on to pre-positioning,
        /// false hands back to Main.RunBegin.
        /// </summary>
        public void RangeIndicatorsResponse(Boolean result)
        {
            // A new delegate for the same target and method compares equal, so this removes the
            // one attached in RunPositioning and a later request does not call this twice.
            Main.Scanner.SetRangeIndicatorsComplete -= new SetRangeIndicatorsCompleteDelegate(RangeIndicatorsResponse);

            if (result == true)
            {
                this.PreparePrePosition();
            }
            else
            {
                // Main.RunBegin is sent through the dispatcher because this callback may arrive on
                // a thread other than the UI thread.
                this.Dispatcher.Invoke(DispatcherPriority.Normal,
                      new Action(Main.RunBegin));
            }
        }
    }
}
