/*
 * Runs a two-camera compensation workflow on a WPF screen. It guides the user through placing a
 * plate at successive positions, shows hint images, plate images, live camera feeds and
 * directions, and passes each step to Main.Scanner. Progress is tracked in Main._state (Position,
 * Steps, Processing, Done). Next first calls BeginCompensation, then calls RunCompensationPosition
 * again for each step, and each scanner reply chooses the next screen. Scanner calls are
 * asynchronous: a handler is attached just before each request and detached in the reply that ends
 * it. A LiveThreadClass on its own thread supplies left and right frames, which are marshalled
 * onto the UI thread; the UpdateScreenFor methods and PreparePrePosition also run their bodies
 * through the dispatcher, so scanner callbacks can call them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MelnoFen.Properties;
using SelsaVex;
using Image = System.Windows.Controls.Image;
using Path = System.IO.Path;
using WpfMessageBox = System.Windows.MessageBox;
using WpfMessageBoxButton = System.Windows.MessageBoxButton;

namespace MelnoFen.UserControls
{
    /// <summary>
    /// Interaction logic for UserControlVersion3Compensation.xaml
    /// </summary>
    public partial class UserControlVersion3Compensation : UserControl, ICompensationUserControl
    {
        /// <summary>
        /// The XAML binds to this through DataContext = this. It starts as true and is switched off
        /// whenever the positioning or step screens appear.
        /// </summary>
        public static readonly DependencyProperty EnableCrossHairDisplayProperty =
    DependencyProperty.Register("EnableCrossHairDisplay", typeof(bool),
        typeof(UserControlVersion3Compensation), new UIPropertyMetadata(true));

        /// <summary>
        /// Set by SetDefaultRect from each left live frame to an on-screen distance; it stays 0
        /// until the first left frame arrives.
        /// </summary>
        public static readonly DependencyProperty RectSizeProperty =
    DependencyProperty.Register("RectSize", typeof(int),
        typeof(UserControlVersion3Compensation), new UIPropertyMetadata(0));

        /// <summary>
        /// Registered without metadata, so it starts as null. It becomes DotPlateFilename when
        /// compensation begins, and UpdateScreenForBegin clears it to "" when the name is no longer
        /// in DotPlateSerialNumberListValue.
        /// </summary>
        public static readonly DependencyProperty DotPlateSerialNumberValueProperty =
          DependencyProperty.Register("DotPlateSerialNumberValue",
              typeof(String), typeof(UserControlVersion3Compensation));

        /// <summary>
        /// The constructor creates this empty. UpdateScreenForBegin checks the selected plate
        /// against it, and AddDotPlate_OnClick searches it for a serial number that is already
        /// present.
        /// </summary>
        public static readonly DependencyProperty DotPlateSerialNumberListValueProperty =
          DependencyProperty.Register("DotPlateSerialNumberListValue",
              typeof(ObservableCollection<String>), typeof(UserControlVersion3Compensation));

        /// <summary>
        /// Focal length in mm, copied from the selectedFocalLength combo box. In GetHintImage a
        /// value of 8 selects the 500 image folder and any other value selects 250.
        /// </summary>
        public static readonly DependencyProperty CameraFocalLengthValueProperty =
          DependencyProperty.Register("CameraFocalLengthValue",
              typeof(int), typeof(UserControlVersion3Compensation));

        /// <summary>
        /// Filled in Initialize with exactly two choices, 8 mm and 16 mm.
        /// </summary>
        public static readonly DependencyProperty CameraFocalLengthListValueProperty =
          DependencyProperty.Register("CameraFocalLengthListValue",
              typeof(List<FocalLengthPair>), typeof(UserControlVersion3Compensation));
        

        /// <summary>
        /// Format slots: {0} is the folder number, {1} is the camera letter L or R, and {2} is the
        /// 1-based position.
        /// </summary>
        private const string ImagesPathFormat = "pack://application:,,,/MelnoFen;component/Images/{0}/{1}{2}.jpg";

        /// <summary>
        /// Source of live frames. UpdateConnection replaces it with a new instance wired to the
        /// same two handlers.
        /// </summary>
        private LiveThreadClass _liveClass;
        /// <summary>
        /// Static, so a single field is shared by every instance of this control. It holds the
        /// thread that OnRunLiveStart starts and OnRunLiveStop joins.
        /// </summary>
        private static Thread _liveThread;

        /// <summary>
        /// Hint images built in code rather than XAML. They are moved between LowerPanelRight,
        /// LowerPanelLeft and WholePanel as screens change.
        /// </summary>
        private Image _imgDispRight;
        private Image _imgDispLeft;

        /// <summary>
        /// Step index taken from the scanner's results.Next. Restart, success and failure set it
        /// back to 0.
        /// </summary>
        private int _currentPosition;
        /// <summary>
        /// Position shown by the previous UpdateScreenForNext; -1 means none yet. It is reset only
        /// in Initialize and UpdateConnection.
        /// </summary>
        private int _lastCurrentPosition;


        /// <summary>
        /// True from OnRunLiveStart until OnRunLiveStop. Both methods check it, so repeated starts
        /// create no second thread and repeated stops do not join twice.
        /// </summary>
        public bool RunningLive { get; set; }

        public bool EnableCrossHairDisplay
        {
            get { return (bool)GetValue(EnableCrossHairDisplayProperty); }
            set { SetValue(EnableCrossHairDisplayProperty, value); }
        }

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

        public String DotPlateSerialNumberValue
        {
            get { return (String)GetValue(DotPlateSerialNumberValueProperty); }
            set { SetValue(DotPlateSerialNumberValueProperty, value); }
        }

        public ObservableCollection<String> DotPlateSerialNumberListValue
        {
            get { return (ObservableCollection<String>)GetValue(DotPlateSerialNumberListValueProperty); }
            set { SetValue(DotPlateSerialNumberListValueProperty, value); }
        }

        public int CameraFocalLengthValue
        {
            get { return (int)GetValue(CameraFocalLengthValueProperty); }
            set { SetValue(CameraFocalLengthValueProperty, value); }
        }

        public List<FocalLengthPair> CameraFocalLengthListValue
        {
            get { return (List<FocalLengthPair>)GetValue(CameraFocalLengthListValueProperty); }
            set { SetValue(CameraFocalLengthListValueProperty, value); }
        }

        /// <summary>
        /// Main has to be set before Initialize, because Initialize passes it to LiveThreadClass.
        /// </summary>
        public UserControlVersion3Compensation(UserControlMainWindow main)
        {
            Main = main;
            Initialize();
            DotPlateSerialNumberListValue = new ObservableCollection<string>();
        }
        public UserControlMainWindow Main { get; set; }
        

        /// <summary>
        /// The list and DataContext are set before InitializeComponent so the XAML bindings find
        /// populated sources when the markup loads.
        /// </summary>
        private void Initialize()
        {
            CameraFocalLengthListValue = new List<FocalLengthPair>
            {
                new FocalLengthPair(8, Properties.Resources.Lens50500),
                new FocalLengthPair(16, Properties.Resources.Lens50250)
            };

            DataContext = this;

            InitializeComponent();

            // These are not yet in any panel; PreparePrePosition adds them.
            _imgDispRight = new Image
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Stretch = System.Windows.Media.Stretch.Uniform
            };

            _imgDispLeft = new Image
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Stretch = System.Windows.Media.Stretch.Uniform
            };
            RunningLive = false;
            _lastCurrentPosition = -1;
            // Live images only reach the screen through these two event subscriptions.
            _liveClass = new LiveThreadClass(Main,false, 30, 100);
            _liveClass.UpdateSnapImageLeft +=
                UpdateSnapImageLeft;
            _liveClass.UpdateSnapImageRight +=
                UpdateSnapImageRight;
        }

        /// <summary>
        /// Stops any running live thread before swapping in a fresh LiveThreadClass built from the
        /// current Main. It also resets _lastCurrentPosition, so the next step number shows green.
        /// </summary>
        public void UpdateConnection()
        {
            OnRunLiveStop();
            RunningLive = false;
            _lastCurrentPosition = -1;
            _liveClass = new LiveThreadClass(Main, false, 30, 100);
            _liveClass.UpdateSnapImageLeft +=
                UpdateSnapImageLeft;
            _liveClass.UpdateSnapImageRight +=
                UpdateSnapImageRight;
        }

        /// <summary>
        /// Converts pixel row 250 of the frame to on-screen units and stores it in RectSize.
        /// Example: a 2000-pixel-high frame shown 400 units tall gives 250 / 2000 * 400 = 50. A
        /// null image leaves RectSize unchanged.
        /// </summary>
        private void SetDefaultRect(BitmapSource image)
        {
            if (image != null)
            {
                System.Windows.Point topRight = PixelPointToScreenPoint(image,
                        new System.Windows.Point(0, 250));

                RectSize = ((int)topRight.Y);
            }
        }

        /// <summary>
        /// Scales a pixel coordinate by the ratio of imgLiveRight's rendered size to the bitmap's
        /// pixel size. The right image's size is used even when the bitmap is the left frame, so
        /// both live images are assumed to be laid out at the same size.
        /// </summary>
        private System.Windows.Point PixelPointToScreenPoint(BitmapSource image,
        System.Windows.Point pixPoint)
        {

            BitmapSource bsImageA = image;
            double screen_x = imgLiveRight.ActualWidth;
            double screen_y = imgLiveRight.ActualHeight;

            return new System.Windows.Point(
                pixPoint.X / bsImageA.PixelWidth * screen_x,
                pixPoint.Y / bsImageA.PixelHeight * screen_y);
        }


        /// <summary>
        /// Position 25 gives the success image, 0 to 24 give a per-camera hint picture, and any
        /// other value falls back to the background bitmap.
        /// </summary>
        public BitmapImage GetHintImage(Camera camera, int position)
        {
            var strImage = "pack://application:,,,/MelnoFen;component/Images/ImageBackground.bmp";
            if (position == 25)
            {
                strImage =
                    "pack://application:,,,/MelnoFen;component/Images/CompensationSucess_Cobalt.png";
            }
            else if (position >= 0 && position < 25)
            {
                // Example: with focal length 16, the right camera and position 3, the path becomes
                // Images/250/R4.jpg, because the file number is position + 1.
                strImage = String.Format(ImagesPathFormat, CameraFocalLengthValue == 8 ? 500 : 250,
                                         camera == Camera.Left ? "L" : "R", position + 1);
            }

            // Create source
            Uri uriSource = new Uri(strImage, UriKind.RelativeOrAbsolute);
            BitmapImage myBitmapImage = new BitmapImage(uriSource);
            return myBitmapImage;
        }

        /// <summary>
        /// Reads the focal length straight from the combo box rather than from
        /// CameraFocalLengthValue, so an item must be selected. 8 mm selects the wide plate images
        /// and every other value selects the narrow ones.
        /// </summary>
        public BitmapImage GetPositionImage(int position)
        {
            if (((FocalLengthPair) selectedFocalLength.SelectedItem).Mm == 8)
            {
                return GetPositionImage5MPWide(position);
            }
            else
            {
                return GetPositionImage5MPNarrow(position);
            }
        }

        /// <summary>
        /// Positions 0 to 22 map to numbered wide plate images and 120 maps to the completion
        /// image. Every other value, including 23 to 25, falls back to the background bitmap.
        /// </summary>
        public BitmapImage GetPositionImage5MPWide(int position)
        {
            var strImage = "";
            switch (position)
            {
                case 0:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_00.png";
                    break;
                case 1:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_01.png";
                    break;
                case 2:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_02.png";
                    break;
                case 3:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_03.png";
                    break;
                case 4:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_04.png";
                    break;
                case 5:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_05.png";
                    break;
                case 6:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_06.png";
                    break;
                case 7:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_07.png";
                    break;
                case 8:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_08.png";
                    break;
                case 9:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_09.png";
                    break;
                case 10:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_10.png";
                    break;
                case 11:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_11.png";
                    break;
                case 12:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_12.png";
                    break;
                case 13:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_13.png";
                    break;
                case 14:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_14.png";
                    break;
                case 15:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_15.png";
                    break;
                case 16:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_16.png";
                    break;
                case 17:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_17.png";
                    break;
                case 18:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_18.png";
                    break;
                case 19:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_19.png";
                    break;
                case 20:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_20.png";
                    break;
                case 21:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_21.png";
                    break;
                case 22:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPWide_22.png";
                    break;
                case 120:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Complete.jpg";
                    break;
                default:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/ImageBackground.bmp";
                    break;
            }
            // Create source
            Uri uriSource = new Uri(strImage, UriKind.RelativeOrAbsolute);
            BitmapImage myBitmapImage = new BitmapImage(uriSource);
            return myBitmapImage;
        }

        /// <summary>
        /// Same mapping as GetPositionImage5MPWide, but using the narrow plate images.
        /// </summary>
        public BitmapImage GetPositionImage5MPNarrow(int position)
        {
            var strImage = "";
            switch (position)
            {
                case 0:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_00.png";
                    break;
                case 1:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_01.png";
                    break;
                case 2:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_02.png";
                    break;
                case 3:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_03.png";
                    break;
                case 4:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_04.png";
                    break;
                case 5:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_05.png";
                    break;
                case 6:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_06.png";
                    break;
                case 7:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_07.png";
                    break;
                case 8:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_08.png";
                    break;
                case 9:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_09.png";
                    break;
                case 10:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_10.png";
                    break;
                case 11:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_11.png";
                    break;
                case 12:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_12.png";
                    break;
                case 13:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_13.png";
                    break;
                case 14:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_14.png";
                    break;
                case 15:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_15.png";
                    break;
                case 16:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_16.png";
                    break;
                case 17:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_17.png";
                    break;
                case 18:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_18.png";
                    break;
                case 19:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_19.png";
                    break;
                case 20:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_20.png";
                    break;
                case 21:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_21.png";
                    break;
                case 22:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Trident Calibration Plate 5mp/CalibrationPlate_5MPNarrow_22.png";
                    break;
                case 120:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/Complete.jpg";
                    break;
                default:
                    strImage = "pack://application:,,,/MelnoFen;component/Images/ImageBackground.bmp";
                    break;
            }
            // Create source
            Uri uriSource = new Uri(strImage, UriKind.RelativeOrAbsolute);
            BitmapImage myBitmapImage = new BitmapImage(uriSource);
            return myBitmapImage;
        }
        
        /// <summary>
        /// Only changes the in-memory setting; it is persisted later when SaveNewDefaults calls
        /// Settings.Default.Save.
        /// </summary>
        private void SelectedDotPlate_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Settings.Default.LastDotPlateSelected = DotPlateSerialNumberValue;
        }

        /// <summary>
        /// Asks for a .fdp file and warns if a plate with the same serial seems to exist. It then
        /// hands the full path to the scanner, which answers through AddDotPlateDataFileResponse.
        /// </summary>
        private void  AddDotPlate_OnClick(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "Velnonor dot plate files (*.fdp)|*.fdp;"
            };

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    //if file was found, try to read it
                    try
                    {
                        string filename = Path.GetFileName(openFileDialog.FileName);
                        //file name should look like this: "serial_timestamp.fdp", so check if file already exists in the list
                        if (!String.IsNullOrEmpty(filename))
                        {
                            // Example: "ABC_123.fdp" splits into "ABC" and "123.fdp", giving
                            // serial "ABC". A name with no underscore skips the duplicate check
                            // and is added directly.
                            string[] filenameSplit = filename.Split('_');
                            if ((filenameSplit.Length > 1))
                            {
                                string serialNumber = filenameSplit[0];
                                // This is a prefix match, so serial "AB" also matches an existing
                                // "ABC_..." entry and triggers the overwrite prompt.
                                if (DotPlateSerialNumberListValue.Any(dp => dp.StartsWith(serialNumber)))
                                {
                                    var result = WpfMessageBox.Show(Properties.Resources.OverwriteFdpWarning, "",
                                                             WpfMessageBoxButton.YesNo);
                                    if (result == System.Windows.MessageBoxResult.No)
                                        return;
                                }
                            }

                            // Subscribed before the request so the reply cannot be missed; the
                            // handler detaches itself.
                            Main.Scanner.AddDotPlateFileComplete +=
                                AddDotPlateDataFileResponse;
                            Main.Scanner.AddDotPlateDataFile(openFileDialog.FileName);
                            // Stores only the file name, not the full path passed to the scanner.
                            Main._justAddedDotPlate = filename;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Appends the whole exception text, not just its message, to the localized
                        // prefix.
                        WpfMessageBox.Show(Properties.Resources.UnableToRead + ex);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches first so later replies from other requests do not reach this handler. On
        /// success it asks the scanner for the available dot plate files again.
        /// </summary>
        private void AddDotPlateDataFileResponse(bool response)
        {
            Main.Scanner.AddDotPlateFileComplete -=
                AddDotPlateDataFileResponse;
            if (!response)
            {
                WpfMessageBox.Show(Properties.Resources.InvalidFDPFile);
            }
            else
            {
                Main.Scanner.AvailableDotPlateDataFiles();
            }
        }
#region Live Display Code

        /// <summary>
        /// Makes both live images visible and runs _liveClass.RunLive on a new thread. Calling it
        /// while RunningLive is already true does nothing.
        /// </summary>
        public void OnRunLiveStart()
        {
            if (!RunningLive)
            {
                imgLiveRight.Visibility = Visibility.Visible;
                imgLiveLeft.Visibility = Visibility.Visible;
                RunningLive = true;
                ThreadStart threadStart  = _liveClass.RunLive;
                _liveThread = new Thread(threadStart);
                _liveThread.Start();
            }
        }

        /// <summary>
        /// Clears the flag before stopping so a second call returns immediately.
        /// </summary>
        public void OnRunLiveStop()
        {
            if (RunningLive)
            {
                RunningLive = false;

                _liveClass.RequestStop();
                // Blocks the calling thread, which is the UI thread when reached from the success
                // and failure screens, until the live thread has ended after RequestStop.
                _liveThread.Join();
            }
        }

        /// <summary>
        /// Encodes the GDI bitmap as BMP into a memory stream and wraps it in a WPF BitmapImage.
        /// The stream is left open because it is the image's source.
        /// </summary>
        public BitmapImage LoadBitmap(System.Drawing.Bitmap source)
        {
            var ms = new System.IO.MemoryStream();
            source.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            // Save leaves the stream positioned at its end; without rewinding, BitmapImage would
            // read no data.
            ms.Position = 0;
            var bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            bi.EndInit();

            return bi;
        }



        /// <summary>
        /// Handles right frames from _liveClass. Work is queued to a pool task that then invokes
        /// the dispatcher, so the raising thread does not itself wait on the UI thread, which may
        /// be blocked in OnRunLiveStop's Join.
        /// </summary>
        private void UpdateSnapImageRight(VelnonorImage img)
        {
            Task.Factory.StartNew(() =>
            {
                Dispatcher.Invoke(new Action(() =>
                    {
                        System.Drawing.Bitmap bmap = img.GetBitmap(false);
                        BitmapImage snapImage = LoadBitmap(bmap);
                        imgLiveRight.Source = snapImage;

                        // Safe to release here because LoadBitmap has already copied the pixels
                        // into its stream.
                        bmap.Dispose();
                    }));
            });
        }

        /// <summary>
        /// Same as the right-hand handler, and additionally recomputes RectSize from every left
        /// frame.
        /// </summary>
        private void UpdateSnapImageLeft(VelnonorImage img)
        {
            Task.Factory.StartNew(() =>
                                    {
                                        Dispatcher.Invoke(new Action(() =>
                                        {
                                            System.Drawing.Bitmap bmap = img.GetBitmap(false);
                                            BitmapImage snapImage = LoadBitmap(bmap);
                                            imgLiveLeft.Source = snapImage;

                                            bmap.Dispose();
                                            SetDefaultRect(snapImage);
                                        }));
                                    });
        }

#endregion

        /// <summary>
        /// Scanner reply for one compensation position. Complete ends the run with the success or
        /// failure screen. Otherwise results.Next chooses the next action: 100 means processing, -1
        /// means the first position failed, and any other value is the next position to place.
        /// </summary>
        public void UpdateRunCompensationPosition(VelnonorCompensationResults results)
        {
            if (results.Complete)
            {
                Main.Scanner.RunCompensationPositionComplete -=
                    UpdateRunCompensationPosition;
                if (results.Success) 
                {
                    UpdateScreenForSuccess();
                }
                else
                {
                    UpdateScreenForFailure();
                }
            }
            else
            {
                _currentPosition = results.Next;
                // The handler stays attached in this case, so the later Complete result still
                // arrives here.
                if (_currentPosition == 100)
                {
                    UpdateScreenForProcessing();
                }
                else if (_currentPosition == -1) {
                    // Detaches, reports the failure and goes back to the begin screen; position
                    // numbering restarts at 0.
                    Main.Scanner.RunCompensationPositionComplete -=
                        UpdateRunCompensationPosition;
                    WpfMessageBox.Show(Properties.Resources.FirstPositionFailed);
                    UpdateScreenForBegin();
                } else {
                    // Detached because NextButton_Click in the Steps state calls RunPosition,
                    // which attaches the handler again for the next position.
                    Main.Scanner.RunCompensationPositionComplete -=
                        UpdateRunCompensationPosition;
                    UpdateScreenForNext();
                }
            }
        }
        
        /// <summary>
        /// A DeviceReady value of 1 disables Next, matching the temperature message that
        /// UpdateScreenForBegin shows for that value. UpdateScreenForBegin then sets the button
        /// state again.
        /// </summary>
        private void RestartButton_Click(object sender, RoutedEventArgs e)
        {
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
            Main._state = CompensationStates.Position;
            RestartButton.Visibility = Visibility.Hidden;
            RestartButton.IsEnabled = false;
            UpdateScreenForBegin();
        }

        /// <summary>
        /// Position starts compensation after turning the range indicators off, Steps sends the
        /// current position, and Done closes the parent window. The Processing state does nothing.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            if (Main._state == CompensationStates.Position)
            {
                Main.Scanner.SetRangeIndicators(false);
                RunBeginCompensation();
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

        public void DummyResponse(bool result)
        {

        }

        /// <summary>
        /// Called from the range-indicator reply, so all work is marshalled to the UI thread. Shows
        /// the first-position hints and plate image, starts live video and puts the screen into the
        /// Position state with Restart visible.
        /// </summary>
        private void PreparePrePosition()
        {
            imgLiveRight.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                    () =>
                    {
                        OnRunLiveStart();
                        EnableCrossHairDisplay = false;
                        _currentPosition = 0;
                        _imgDispRight.Source = GetHintImage(Camera.Right, _currentPosition);
                        _imgDispLeft.Source = GetHintImage(Camera.Left, _currentPosition);

                        // Clears any processing or results screen left in WholePanel from an
                        // earlier run.
                        if (WholePanel.Children.Count > 0)
                        {
                            WholePanel.Children.Clear();
                        }

                        // Adding only to empty panels matters because a WPF element can have only
                        // one parent, so adding the same Image again would throw.
                        if (LowerPanelRight.Children.Count == 0)
                        {
                            LowerPanelRight.Children.Add(_imgDispRight);
                        }
                        if (LowerPanelLeft.Children.Count == 0)
                        {
                            LowerPanelLeft.Children.Add(_imgDispLeft);
                        }

                        BitmapImage image = GetPositionImage(_currentPosition);
                        imgLinePositions.Source = image;
                        DirectionsLabel1.Inlines.Clear();
                        // The directions text has one placeholder, filled with the quoted word
                        // Start.
                        DirectionsLabel1.Inlines.Add(new Run(string.Format(Properties.Resources.POSITIONING_DIRECTIONS_V3, "\"Start\"")));

                        Main.NextButtonText = Properties.Resources.BEGIN;
                        Main._state = CompensationStates.Position;
                        RestartButton.Visibility = Visibility.Visible;
                    }));
        }

        /// <summary>
        /// Resets the screen to the start of a run. The Next button is enabled only when
        /// DeviceReady is not 1 and the saved dot plate is still in the list.
        /// </summary>
        public void UpdateScreenForBegin()
        {
            imgLiveRight.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                    () =>
                    {
                        // A value of 1 shows the temperature error and keeps Next disabled.
                        if (Main.DeviceReady == 1)
                        {                                                     
                            DirectionsLabel1.Inlines.Clear();
                            DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.Temperature_Unstable_Error));
                            NextButton.IsEnabled = false;                             
                        }
                        else
                        {
                            DirectionsLabel1.Inlines.Clear();
                            DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.BEGIN_DIRECTIONS));
                            NextButton.IsEnabled = true;                       
                        }

                        Main._state = CompensationStates.Position;
                        // Asynchronous: PreparePrePosition or Main.RunBegin follows later from
                        // RangeIndicatorsResponse, so the rest of this block runs first.
                        RunPositioning();
                        _currentPosition = 0;
                        RestartButton.Visibility = Visibility.Hidden;
                        RestartButton.IsEnabled = false;

                        Main.InitilizeInputValues();

                        //if the last dot plate selected is not available anymore, clear it and
                        //disable the next button
                        if (!DotPlateSerialNumberListValue.Contains(DotPlateSerialNumberValue))
                        {
                            // Runs after the DeviceReady branch, so a missing plate disables Next
                            // even when the device is ready.
                            DotPlateSerialNumberValue = "";
                            NextButton.IsEnabled = false;
                        }

                        // Restores the saved focal length. When the selection changes,
                        // SelectedFocalLength_OnSelectionChanged updates CameraFocalLengthValue
                        // and the images.
                        foreach (FocalLengthPair fl in CameraFocalLengthListValue)
                        {
                            if (Settings.Default.LastCameraFocalLength == fl.Mm)
                            {
                                selectedFocalLength.SelectedItem = fl;
                            }
                        }
                    }));
        }

        /// <summary>
        /// Shows the hint and plate images for the position the scanner asked for next, writes the
        /// position number into the directions, sets the Steps state and restarts live video that
        /// RunPosition stopped.
        /// </summary>
        private void UpdateScreenForNext()
        {
            imgLiveRight.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                    () =>
                    {
                        NextButton.Focus();
                        Main.NextButtonText = Properties.Resources.NEXT;
                        EnableCrossHairDisplay = false;
                        NextButton.IsEnabled = true;
                        RestartButton.IsEnabled = true;
                        _imgDispRight.Source = GetHintImage(Camera.Right, _currentPosition);
                        _imgDispLeft.Source = GetHintImage(Camera.Left, _currentPosition);

                        BitmapImage image = GetPositionImage(_currentPosition);
                        imgLinePositions.Source = image;

                        DirectionsLabel1.Inlines.Clear();
                        DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.PLACEMENT_DIRECTIONS_PART1));
                        var current = Brushes.Green;
                        // The scanner asking for the same position twice in a row shows the number
                        // in red. Example: 2 then 3 shows green, and 3 again shows red.
                        if (_currentPosition == _lastCurrentPosition)
                        {
                            current = Brushes.Red;
                        }
                        _lastCurrentPosition = _currentPosition;
                        DirectionsLabel1.Inlines.Add(
                            new Span(new Run(_currentPosition.ToString()))
                                { Foreground = current, FontSize = 25f });
                        DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.PLACEMENT_DIRECTIONS_PART2));
                        

                        Main._state = CompensationStates.Steps;
                        // Live video restarts only after all labels are set; the Next click stops
                        // it again before the position is sent.
                        OnRunLiveStart();

                        NextButton.Focus();
                    }));
        }

        /// <summary>
        /// End screen after a successful run. Next becomes Exit, and the right hint image switches
        /// to the success picture and moves into WholePanel.
        /// </summary>
        private void UpdateScreenForSuccess()
        {
            imgLiveRight.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                    () =>
                    {
                        NextButton.IsEnabled = true;
                        Main.NextButtonText = Properties.Resources.EXIT;
                        Main._state = CompensationStates.Done;
                        RestartButton.IsEnabled = true;
                        _imgDispRight.Source = GetHintImage(Camera.Right, 25);
                        _imgDispLeft.Source = GetHintImage(Camera.Left, 25);


                        DirectionsLabel1.Inlines.Clear();
                        DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.COMPLETE));

                        // Joins the live thread while running on the UI thread, so the screen
                        // waits until the live loop has ended.
                        OnRunLiveStop();
                        imgLiveRight.Visibility = Visibility.Hidden;
                        imgLiveLeft.Visibility = Visibility.Hidden;
                        _currentPosition = 0;
                        // Removed from the lower panel first, because the same Image is added to
                        // WholePanel below and cannot have two parents.
                        LowerPanelRight.Children.Remove(_imgDispRight);
                        LowerPanelLeft.Children.Remove(_imgDispLeft);
                        if (WholePanel.Children.Count > 0)
                        {
                            WholePanel.Children.Clear();
                        }
                        
                        WholePanel.Children.Add(_imgDispRight);
                    }));
        }

        /// <summary>
        /// Same end-state handling as UpdateScreenForSuccess, except WholePanel shows a results
        /// screen built with false instead of the success image.
        /// </summary>
        private void UpdateScreenForFailure()
        {
            imgLiveRight.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                    () =>
                    {
                        NextButton.IsEnabled = true;
                        Main.NextButtonText = Properties.Resources.EXIT;
                        Main._state = CompensationStates.Done;
                        RestartButton.IsEnabled = true;
                        _imgDispRight.Source = GetHintImage(Camera.Right, 25);
                        _imgDispLeft.Source = GetHintImage(Camera.Left, 25);

                        DirectionsLabel1.Inlines.Clear();
                        DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.FAILURE));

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

                        // A new results screen is created on every failure; earlier children were
                        // cleared just above.
                        var usc = new UserControlResultsScreen(false);
                        WholePanel.Children.Add(usc);
                    }));
        }

        /// <summary>
        /// Stops live video and disables both buttons before asking the scanner to process the
        /// current position. The reply arrives in UpdateRunCompensationPosition.
        /// </summary>
        private void RunPosition()
        {
            if (RunningLive)
            {
                OnRunLiveStop();
            }
            NextButton.IsEnabled = false;
            RestartButton.IsEnabled = false;
            // When the scanner is not connected, nothing re-enables the buttons here; Restart or a
            // later screen change has to do that.
            if (Main.Scanner.IsConnected())
            {
                Main.Scanner.RunCompensationPositionComplete +=
                    UpdateRunCompensationPosition;
                Main.Scanner.RunCompensationPosition();

            }
        }

        /// <summary>
        /// Shown when the scanner reports 100. It replaces the live feed and hint images with a
        /// processing screen and sets the Processing state, in which Next does nothing.
        /// </summary>
        private void UpdateScreenForProcessing()
        {
            imgLiveRight.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                    () =>
                    {
                        DirectionsLabel1.Inlines.Clear();
                        DirectionsLabel1.Inlines.Add(new Run(Properties.Resources.StandByForResults));

                        Main._state = CompensationStates.Processing;

                        imgLiveRight.Visibility = Visibility.Hidden;
                        imgLiveLeft.Visibility = Visibility.Hidden;

                        //remove all the children that don't work well with this screen
                        LowerPanelRight.Children.Remove(_imgDispRight);
                        LowerPanelLeft.Children.Remove(_imgDispLeft);

                        var usc = new UserControlProcessingScreen();
                        // WholePanel is not cleared here. UpdateScreenForSuccess,
                        // UpdateScreenForFailure and PreparePrePosition clear it later.
                        WholePanel.Children.Add(usc);
                    }));
        }

        /// <summary>
        /// Turns the range indicators on and waits for RangeIndicatorsResponse. When the scanner is
        /// not connected there is no reply, so PreparePrePosition never runs.
        /// </summary>
        public void RunPositioning()
        {
            if (Main.Scanner.IsConnected())
            {
                Main.Scanner.SetRangeIndicatorsComplete +=
                    RangeIndicatorsResponse;
                Main.Scanner.SetRangeIndicators(true);
            }
        }

        /// <summary>
        /// Detaches itself, then either prepares the first position or, if the indicators could not
        /// be set, hands control to Main.RunBegin on the UI thread.
        /// </summary>
        public void RangeIndicatorsResponse(bool result)
        {
            Main.Scanner.SetRangeIndicatorsComplete -=
                    RangeIndicatorsResponse;
            if (result) {
                PreparePrePosition();
            }
            else
            {
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)Main.RunBegin);
            }
        }

        /// <summary>
        /// Parameters are built, and saved as defaults, before the connection check, so the
        /// selections persist even if the scanner is disconnected.
        /// </summary>
        public void RunBeginCompensation()
        {
            VelnonorCompensationParameters p = VerifyCompensationParams();
            if (Main.Scanner.IsConnected())
            {
                Main.Scanner.BeginCompensationComplete +=
                    UpdateBeginCompensation;
                Main.Scanner.BeginCompensation(p);
            }
        }

        /// <summary>
        /// The whole reply, including the detach, runs on the UI thread. Success goes straight to
        /// the first position and failure returns to the begin screen.
        /// </summary>
        public void UpdateBeginCompensation(VelnonorBeginCompensationResults results)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                Main.Scanner.BeginCompensationComplete -=
                    UpdateBeginCompensation;

                if (results.Success)
                {
                    RunPosition();
                }
                else
                {
                    WpfMessageBox.Show(Properties.Resources.BeginCompensationFailed);
                    UpdateScreenForBegin();
                }
            }));
        }

        /// <summary>
        /// Packs the current dot plate name and focal length into the parameters and persists them
        /// as the next defaults.
        /// </summary>
        private VelnonorCompensationParameters VerifyCompensationParams()
        {
            VelnonorCompensationParameters p = new VelnonorCompensationParameters();

            p = new VelnonorCompensationParameters
            {
                DotPlateFilename = DotPlateSerialNumberValue,
                CameraFocalLength = CameraFocalLengthValue
            };
            SaveNewDefaults(p);

            return p;
        }

        /// <summary>
        /// Writes both selections to application settings and saves them to disk immediately.
        /// </summary>
        private void SaveNewDefaults(VelnonorCompensationParameters p)
        {
            Settings.Default.LastDotPlateSelected = p.DotPlateFilename;
            Settings.Default.LastCameraFocalLength = p.CameraFocalLength;
            Settings.Default.Save();
        }

        /// <summary>
        /// CameraFocalLengthValue must be updated before the hint images, because GetHintImage
        /// reads it. The plate image reads the combo box directly.
        /// </summary>
        private void SelectedFocalLength_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CameraFocalLengthValue = ((FocalLengthPair) selectedFocalLength.SelectedItem).Mm;
            _imgDispRight.Source = GetHintImage(Camera.Right, _currentPosition);
            _imgDispLeft.Source = GetHintImage(Camera.Left, _currentPosition);

            imgLinePositions.Source = GetPositionImage(_currentPosition);
        }
    }
}
