/*
 * Runs the step-by-step compensation screen, with Next driving the state machine kept in
 * Main._state. The states go from Begin through Position and Steps to Processing and Done, and
 * RestartButton returns to Begin. Each scanner command is sent through Main.Scanner after
 * subscribing to its completion event, and the handler unsubscribes once the reply is dealt with.
 * While live is on, a separate thread runs _liveClass.RunLive and sends each frame back through
 * UpdateSnapImage. Screen changes that may be triggered from scanner or live callbacks are wrapped
 * in a synchronous imgLive.Dispatcher.Invoke. OnRunLiveStop must finish before
 * RunCompensationPosition is sent, so no live routine runs while a position is measured.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using SelsaVex;
using System.Windows.Documents;

namespace MelnoFen.UserControls
{
    /// <summary>
    /// Interaction logic for UserControlVersion0Compensation.xaml
    /// </summary>
    public partial class UserControlVersion0Compensation : UserControl, ICompensationUserControl
    {
        /// <summary>
        /// Static, so one thread slot is shared by every instance of this control; OnRunLiveStart
        /// stores a new thread here and OnRunLiveStop joins whatever it holds.
        /// </summary>
        static Thread _liveThread;
        /// <summary>
        /// Object whose RunLive method the live thread executes and whose UpdateSnapImage event
        /// delivers each frame; Initialize and UpdateConnection each build a fresh one.
        /// </summary>
        LiveThreadClass _liveClass;
        /// <summary>
        /// Built in code, not XAML, and moved between RightSidePanel and WholePanel; a WPF element
        /// can have only one parent, so it is removed from one panel before it is added to the
        /// other.
        /// </summary>
        Image _imgDisp;
        /// <summary>
        /// Position number on screen, usually taken from the scanner's Next value; GetImage and
        /// GetPositionImage turn it into the two pictures.
        /// </summary>
        int _currentPosition;
        /// <summary>
        /// Number shown by the previous UpdateScreenForNext; starting at -1 means the first number
        /// shown is never drawn red.
        /// </summary>
        int _lastCurrentPosition;
        /// <summary>
        /// True between OnRunLiveStart and OnRunLiveStop; it keeps a second live thread from being
        /// started and keeps Stop from joining a thread that never ran.
        /// </summary>
        public bool RunningLive { get; set; }

        public UserControlVersion0Compensation(UserControlMainWindow main)
        {
            // Main has to be set before Initialize, because the LiveThreadClass built there
            // receives it.
            Main = main;
            Initialize();
        }

        public UserControlMainWindow Main { get; set; }

        void Initialize()
        {
            this.DataContext = this;
            InitializeComponent();

            // Centered and scaled with Uniform so the position picture keeps its aspect ratio in
            // whatever panel holds it.
            _imgDisp = new Image();
            _imgDisp.HorizontalAlignment = HorizontalAlignment.Center;
            _imgDisp.VerticalAlignment = VerticalAlignment.Center;
            _imgDisp.Stretch = System.Windows.Media.Stretch.Uniform;

            RunningLive = false;
            // -1 matches no real position, so the first position drawn after this is green.
            _lastCurrentPosition = -1;
            _liveClass = new LiveThreadClass(Main, false, 20, 100);
            // The handler is attached once per LiveThreadClass object; a new object needs its own
            // subscription.
            _liveClass.UpdateSnapImage += UpdateSnapImage;
        }

        /// <summary>
        /// Stops any running live thread while _liveClass still refers to the object it runs, then
        /// rebuilds the same starting state Initialize leaves.
        /// </summary>
        public void UpdateConnection()
        {
            OnRunLiveStop();
            RunningLive = false;
            _lastCurrentPosition = -1;
            _liveClass = new LiveThreadClass(Main, false, 20, 100);
            _liveClass.UpdateSnapImage += UpdateSnapImage;
        }

        /// <summary>
        /// Maps a position number to a placement picture in the application's resources: 1 to 17
        /// pick the matching uniform_image file and 20 picks the completion picture. Any other
        /// value leaves s as an empty string.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage GetImage(int position)
        {
            string s = "";
            switch (position)
            {
                case 20:
                    // 20: Complete
                    s = @"pack://application:,,,/MelnoFen;component/Images/Complete.jpg";
                    break;
                case 1:
                    // 1: "Position (4,3)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image1.jpg";
                    break;
                case 2:
                    // 2: "Position (3,4)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image2.jpg";
                    break;
                case 3:
                    // 3: "Position (1,8)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image3.jpg";
                    break;
                case 4:
                    // 4: "Position (2,5)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image4.jpg";
                    break;
                case 5:
                    // 5: "Position (6,2)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image5.jpg";
                    break;
                case 6:
                    // 6: "Position (8,1)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image6.jpg";
                    break;
                case 7:
                    // 7: "Position (7,7)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image7.jpg";
                    break;
                case 8:
                    // 8: "Position (7,8)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image8.jpg";
                    break;
                case 9:
                    // 9: "Position (4,2)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image9.jpg";
                    break;
                case 10:
                    // 10: "Position (1,6)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image10.jpg";
                    break;
                case 11:
                    // 11: "Position (3,1)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image11.jpg";
                    break;
                case 12:
                    // 12: "Position (7,4)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image12.jpg";
                    break;
                case 13:
                    // 13: "Position (7,5)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image13.jpg";
                    break;
                case 14:
                    // 14: "Position (8,2)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image14.jpg";
                    break;
                case 15:
                    // 15: "Position (1,4)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image15.jpg";
                    break;
                case 16:
                    // 16: "Position (4,3)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image16.jpg";
                    break;
                case 17:
                    // 17: "Position (2,3)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/uniform_image17.jpg";
                    break;
            }
            // RelativeOrAbsolute lets the absolute pack URI parse as given.
            Uri uriSource = new Uri(s, UriKind.RelativeOrAbsolute);
            System.Windows.Media.Imaging.BitmapImage bm = new System.Windows.Media.Imaging.BitmapImage(uriSource);
            return bm;
        }
        /// <summary>
        /// Same numbering as GetImage, but returns the calibration plate picture for the position,
        /// shown in imgLinePositions.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage GetPositionImage(int position)
        {
            string s = "";
            switch (position)
            {
                case 20:
                    // 20: Complete
                    s = @"pack://application:,,,/MelnoFen;component/Images/Complete.jpg";
                    break;
                case 1:
                    // 1: "Position (4,3)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate01.png";
                    break;
                case 2:
                    // 2: "Position (3,4)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate02.png";
                    break;
                case 3:
                    // 3: "Position (1,8)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate03.png";
                    break;
                case 4:
                    // 4: "Position (2,5)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate04.png";
                    break;
                case 5:
                    // 5: "Position (6,2)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate05.png";
                    break;
                case 6:
                    // 6: "Position (8,1)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate06.png";
                    break;
                case 7:
                    // 7: "Position (7,7)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate07.png";
                    break;
                case 8:
                    // 8: "Position (7,8)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate08.png";
                    break;
                case 9:
                    // 9: "Position (4,2)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate09.png";
                    break;
                case 10:
                    // 10: "Position (1,6)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate10.png";
                    break;
                case 11:
                    // 11: "Position (3,1)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate11.png";
                    break;
                case 12:
                    // 12: "Position (7,4)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate12.png";
                    break;
                case 13:
                    // 13: "Position (7,5)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate13.png";
                    break;
                case 14:
                    // 14: "Position (8,2)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate14.png";
                    break;
                case 15:
                    // 15: "Position (1,4)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate15.png";
                    break;
                case 16:
                    // 16: "Position (4,3)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate16.png";
                    break;
                case 17:
                    // 17: "Position (2,3)"
                    s = @"pack://application:,,,/MelnoFen;component/Images/CalibrationPlate17.png";
                    break;
            }
            Uri uriSource = new Uri(s, UriKind.RelativeOrAbsolute);
            System.Windows.Media.Imaging.BitmapImage bm = new System.Windows.Media.Imaging.BitmapImage(uriSource);
            return bm;
        }
        /// <summary>
        /// Makes imgLive visible and starts a thread running _liveClass.RunLive, unless live is
        /// already running, in which case nothing changes.
        /// </summary>
        public void OnRunLiveStart()
        {
            if (!RunningLive)
            {
                // Prepare the image window for supplying the live feed bitmaps
                imgLive.Visibility = Visibility.Visible;

                // Mark that the screen is supposed to be doing live stuff
                RunningLive = true;

                // Start the thread such that it is running the Live routine
                ThreadStart threadMethod = _liveClass.RunLive;
                // A new Thread is made on each start because a .NET thread that has finished
                // cannot be started again.
                _liveThread = new Thread(threadMethod);
                _liveThread.Start();
            }
        }
        /// <summary>
        /// Blocks the calling UI thread until the live thread ends. A plain Join could wait
        /// forever: UpdateSnapImage holds the live thread in a synchronous Dispatcher.Invoke that
        /// needs the UI thread. Hence the 10 ms Join slices with a Background-priority Invoke
        /// between them, which lets the Normal-priority frame update run first. If live isn't
        /// running, it returns at once.
        /// </summary>
        public void OnRunLiveStop()
        {
            // RunPosition relies on this returning only after the live thread has ended, so the
            // live routine is no longer running when RunCompensationPosition is sent.
            if (RunningLive)
            {
                // Mark that the screen is no-longer supposedly doing live stuff
                RunningLive = false;

                // Send a flag so that the thread that is doing live stuff knows it should stop
                _liveClass.RequestStop();

                // Wait for the thread to stop doing whatever it is doing
                while (!_liveThread.Join(10))
                {
                    // Lets a pending frame update from the live thread run on the UI thread.
                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate() { }));
                }
            }
        }
        /// <summary>
        /// Converts a System.Drawing bitmap to a WPF BitmapImage by writing it as BMP into a
        /// MemoryStream and decoding that stream.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage LoadBitmap(System.Drawing.Bitmap source)
        {
            MemoryStream ms = new MemoryStream();
            source.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            // Save leaves the position at the end of the data; rewinding lets the decoder read
            // from the first byte.
            ms.Position = 0;
            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            bi.BeginInit();
            // StreamSource must be set between BeginInit and EndInit; EndInit starts the decode.
            bi.StreamSource = ms;
            bi.EndInit();
            return bi;
        }
        /// <summary>
        /// Handler for frames raised by the live thread. The work is invoked synchronously on
        /// imgLive's dispatcher, so the live thread waits until the frame is on screen.
        /// </summary>
        void UpdateSnapImage(VelnonorImage img)
        {
            imgLive.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,new Action(
                delegate()
                {
                    // The GDI bitmap is owned here and disposed once LoadBitmap has copied its
                    // pixels into the stream.
                    System.Drawing.Bitmap bm = img.GetBitmap(false);
                    System.Windows.Media.Imaging.BitmapImage bii = LoadBitmap(bm);
                    imgLive.Source = bii;
                    bm.Dispose();
                    return;
                }));
        }
        /// <summary>
        /// Handles each RunCompensationPositionComplete reply. When the result is not complete,
        /// Next gives the following position, or 100, which starts processing. When it is complete,
        /// Success picks between the success and failure screens.
        /// </summary>
        public void UpdateRunCompensationPosition(VelnonorCompensationResults results)
        {
            if (!results.Complete)
            {
                _currentPosition = results.Next;
                // For 100 the handler stays subscribed, because the final Complete result comes
                // through this same event after processing.
                if (_currentPosition == 100)
                {
                    UpdateScreenForProcessing();
                }
                else
                {
                    // Unsubscribed here because RunPosition subscribes again for each position;
                    // leaving it attached would run this handler twice on the next reply.
                    Main.Scanner.RunCompensationPositionComplete -= UpdateRunCompensationPosition;
                    UpdateScreenForNext();
                }
            }
            else
            {
                // Last reply of the run, so the handler detaches before the final screen is shown.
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

        /// <summary>
        /// Puts the wizard back to its Begin state and lets Main rebuild the starting screen.
        /// </summary>
        private void RestartButton_Click(object sender, RoutedEventArgs e)
        {
            // "Restart" - resets the screen back to the starting point
            if (Main.DeviceReady == 1)
                NextButton.IsEnabled = false;
            else
                NextButton.IsEnabled = true;
            // 0 marks that no position is selected; PreparePrePosition or PrepareFirstPosition
            // sets a real one.
            _currentPosition = 0;
            Main.NextButtonText = MelnoFen.Properties.Resources.BEGIN;
            Main._state = CompensationStates.Begin;
            RestartButton.Visibility = Visibility.Hidden;
            RestartButton.IsEnabled = false;
            // The check avoids removing a picture that the success path has already moved into
            // WholePanel.
            if (RightSidePanel.Children.Contains(_imgDisp))
            {
                RightSidePanel.Children.Remove(_imgDisp);
            }
            Main.UpdateScreenForRestart();
        }

        /// <summary>
        /// Next does something different in each state: in Begin it switches on the range
        /// indicators, in Position it moves on to the first step, in Steps it measures the current
        /// position and in Done it closes the parent. Clicks in any other state, such as
        /// Processing, do nothing.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            // If the state machine is set to "Begin", the next thing is preparing the Initial instructions
            if (Main._state == CompensationStates.Begin)
            {
                RunPositioning();
            }
            else
                if (Main._state == CompensationStates.Position)
                {
                    // Switches off the range indicators that RunPositioning switched on, before
                    // the measured steps begin.
                    Main.Scanner.SetRangeIndicators(false);
                    PrepareFirstPosition();
                }
                else
                    if (Main._state == CompensationStates.Done)
                    {
                        // Done is set only by the success and failure screens, so Next then acts
                        // as Exit.
                        Main._myParent.Close();
                    }
                    else
                        if (Main._state == CompensationStates.Steps)
                        {
                            // Sends the measurement for the position now on screen; the reply
                            // arrives in UpdateRunCompensationPosition.
                            RunPosition();
                        }
        }

        public void DummyResponse(bool result)
        {
        }

        /// <summary>
        /// Reached from RangeIndicatorsResponse after the range indicators are on. It shows live
        /// images plus the pictures and directions for position 4 and sets the state to Position,
        /// so the next click goes to PrepareFirstPosition.
        /// </summary>
        private void PreparePrePosition()
        {
            imgLive.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate()
                {
                    OnRunLiveStart();
                    _currentPosition = 4; // "Position (2,5)"
                    System.Windows.Media.Imaging.BitmapImage bi = GetImage(_currentPosition);
                    _imgDisp.Source = bi;
                    RightSidePanel.Children.Add(_imgDisp);
                    System.Windows.Media.Imaging.BitmapImage bi1 = GetPositionImage(_currentPosition);
                    imgLinePositions.Source = bi1;
                    DirectionsLabel1.Inlines.Clear();
                    // POSITIONING_DIRECTIONS is a format string; the position number fills its {0}
                    // placeholder.
                    DirectionsLabel1.Inlines.Add(new Run(string.Format(MelnoFen.Properties.Resources.POSITIONING_DIRECTIONS, _currentPosition)));
                    Main.NextButtonText = MelnoFen.Properties.Resources.POSITIONED;
                    Main._state = CompensationStates.Position;
                    RestartButton.Visibility = Visibility.Visible;
                }));


        }
        /// <summary>
        /// Shows the temperature error and disables Next when DeviceReady is 1; otherwise it starts
        /// positioning at once and shows the begin directions.
        /// </summary>
        public void UpdateScreenForBegin()
        {
            // Updates the screen to a specified position
            if (Main.DeviceReady == 1)
            {
                DirectionsLabel1.Inlines.Clear();
                DirectionsLabel1.Inlines.Add(new Run(MelnoFen.Properties.Resources.Temperature_Unstable_Error));
                NextButton.IsEnabled = false;
            }
            else
            {
                // Takes us straight to the positioning screen
                Main._state = CompensationStates.Position;// This is the next state after the begin
                // Any failure reply to this request sends control to Main.RunBegin through
                // RangeIndicatorsResponse.
                RunPositioning();
                DirectionsLabel1.Inlines.Clear();
                DirectionsLabel1.Inlines.Add(new Run(MelnoFen.Properties.Resources.BEGIN_DIRECTIONS));
                NextButton.IsEnabled = true;
            }
            // Done in both branches, so no earlier position carries over into the next step.
            _currentPosition = 0;//This will be updated after Positioning is clicked.
            RestartButton.Visibility = Visibility.Hidden;
            RestartButton.IsEnabled = false;
        }

        /// <summary>
        /// Shows the pictures and directions for _currentPosition and starts live images for the
        /// user to place the part. The number is drawn in large green text, or red when the scanner
        /// sends the same position twice in a row; for example 3 followed by 3 turns red, while 3
        /// followed by 4 stays green.
        /// </summary>
        void UpdateScreenForNext()
        {
            // Updates the screen to a specified position
            imgLive.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate()
                {
                    NextButton.Focus();
                    NextButton.IsEnabled = true;
                    RestartButton.IsEnabled = true;
                    System.Windows.Media.Imaging.BitmapImage bi = GetImage(_currentPosition);
                    _imgDisp.Source = bi;
                    System.Windows.Media.Imaging.BitmapImage bi1 = GetPositionImage(_currentPosition);
                    imgLinePositions.Source = bi1;
                    DirectionsLabel1.Inlines.Clear();
                    DirectionsLabel1.Inlines.Add(new Run(MelnoFen.Properties.Resources.PLACEMENT_DIRECTIONS_PART1));

                    System.Windows.Media.SolidColorBrush myBrush = System.Windows.Media.Brushes.Green;
                    if (_currentPosition == _lastCurrentPosition)
                    {
                        myBrush = System.Windows.Media.Brushes.Red;
                    }
                    // Updated after the comparison, so the next call compares against the number
                    // drawn now.
                    _lastCurrentPosition = _currentPosition;
                    // Place big number text within the directions
                    Span span = new Span();
                    span.Inlines.Add(new Run(_currentPosition.ToString()));
                    span.Foreground = myBrush;
                    span.FontSize = 25;

                    DirectionsLabel1.Inlines.Add(span);

                    DirectionsLabel1.Inlines.Add(new Run(MelnoFen.Properties.Resources.PLACEMENT_DIRECTIONS_PART2));
                    // Live is restarted for each step, since RunPosition stopped it before sending
                    // the measurement.
                    OnRunLiveStart();
                    NextButton.Focus();
                }));


        }

        /// <summary>
        /// Final screen for a successful run: shows the completion picture and text, turns Next
        /// into Exit and moves _imgDisp into WholePanel in place of the processing screen.
        /// </summary>
        void UpdateScreenForSuccess()
        {
            // Update the screen so it shows we complete compensation
            imgLive.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate()
                {
                    NextButton.IsEnabled = true;
                    Main.NextButtonText = MelnoFen.Properties.Resources.EXIT;
                    Main._state = CompensationStates.Done;
                    RestartButton.IsEnabled = true;
                    System.Windows.Media.Imaging.BitmapImage bi = GetImage(20);
                    _imgDisp.Source = bi;
                    DirectionsLabel1.Inlines.Clear();
                    DirectionsLabel1.Inlines.Add(new Run(MelnoFen.Properties.Resources.COMPLETE));
                    // RunPosition has normally stopped live already, so RunningLive is false and
                    // this call returns at once.
                    OnRunLiveStop();
                    imgLive.Visibility = Visibility.Hidden;
                    _currentPosition = 0;
                    RightSidePanel.Children.Remove(_imgDisp);
                    // Only the processing screen is removed, so the directions, plate image and
                    // buttons declared inside WholePanel in the XAML stay.
                    for (int i = WholePanel.Children.Count - 1; i >= 0; i--)
                    {
                        // The loop runs from the end, so RemoveAt never shifts a child that has
                        // not yet been checked.
                        if (WholePanel.Children[i] is UserControlProcessingScreen)
                            WholePanel.Children.RemoveAt(i);
                    }
                    // Must come after the removal from RightSidePanel, because the image can have
                    // only one parent.
                    WholePanel.Children.Add(_imgDisp);
                }));
        }


        /// <summary>
        /// Same as the success screen, except it shows the FAILURE text and adds a results screen
        /// built with false, which shows the failure instructions instead of the completion
        /// picture.
        /// </summary>
        void UpdateScreenForFailure()
        {
            // Update the screen so it shows that compensation failed
            imgLive.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate()
                {
                    NextButton.IsEnabled = true;
                    Main.NextButtonText = MelnoFen.Properties.Resources.EXIT;
                    Main._state = CompensationStates.Done;
                    RestartButton.IsEnabled = true;
                    System.Windows.Media.Imaging.BitmapImage bi = GetImage(20);
                    _imgDisp.Source = bi;
                    DirectionsLabel1.Inlines.Clear();
                    DirectionsLabel1.Inlines.Add(new Run(MelnoFen.Properties.Resources.FAILURE));
                    OnRunLiveStop();
                    imgLive.Visibility = Visibility.Hidden;
                    _currentPosition = 0;
                    // Only the processing screen is removed, so the directions, plate image and
                    // buttons declared inside WholePanel in the XAML stay.
                    RightSidePanel.Children.Remove(_imgDisp);
                    for (int i = WholePanel.Children.Count - 1; i >= 0; i--)
                    {
                        if (WholePanel.Children[i] is UserControlProcessingScreen)
                            WholePanel.Children.RemoveAt(i);
                    }
                    // Passing false makes the results screen show the failure instructions text.
                    UserControlResultsScreen ucrs = new UserControlResultsScreen(false);
                    WholePanel.Children.Add(ucrs);
                }));
        }

        /// <summary>
        /// Moves from the positioning state to the first measured step: starts live, sets the state
        /// to Steps and position 1, then draws that position with UpdateScreenForNext.
        /// </summary>
        private void PrepareFirstPosition()
        {
            // This takes us to the state where a user can click "First Position".
            // Prepares us to send the first "Next" command to the sensor and update the Directions screen
            imgLive.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate()
                {
                    OnRunLiveStart();
                    // Adds the picture only when the panel is empty, so it isn't added a second
                    // time.
                    if (RightSidePanel.Children.Count == 0)
                    {
                        RightSidePanel.Children.Add(_imgDisp);
                    }
                    Main.NextButtonText = MelnoFen.Properties.Resources.NEXT;
                    Main._state = CompensationStates.Steps;
                    _currentPosition = 1; // "Position (4,3)"
                    RestartButton.Visibility = Visibility.Visible;
                    // This nested Invoke is on the same dispatcher, so it finishes before the
                    // outer delegate returns.
                    UpdateScreenForNext();
                }));


        }

        /// <summary>
        /// Stops live and waits for its thread to end, then sends one compensation measurement.
        /// Both buttons stay disabled until UpdateScreenForNext, the success screen or the failure
        /// screen enables them again. If the scanner isn't connected, nothing is sent.
        /// </summary>
        void RunPosition()
        {
            if (RunningLive)
            {
                OnRunLiveStop();
            }
            // Disabled so that the same measurement can't be sent twice while the scanner is
            // working.
            NextButton.IsEnabled = false;
            RestartButton.IsEnabled = false;
            if (Main.Scanner.IsConnected())
            {
                // Subscribing before the command is sent means a reply that comes back quickly
                // still reaches the handler.
                Main.Scanner.RunCompensationPositionComplete += UpdateRunCompensationPosition;
                Main.Scanner.RunCompensationPosition();
            }
        }

        /// <summary>
        /// Reached when Next is 100. The processing screen fills its progress bar once it has
        /// loaded, so this delegate returns as soon as the screen is added.
        /// </summary>
        void UpdateScreenForProcessing()
        {
            imgLive.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate()
                {
                    DirectionsLabel1.Inlines.Clear();
                    DirectionsLabel1.Inlines.Add(new Run(MelnoFen.Properties.Resources.StandByForResults));
                    // NextButton_Click has no branch for Processing, so Next does nothing until
                    // the final result comes in.
                    Main._state = CompensationStates.Processing;
                    imgLive.Visibility = Visibility.Hidden;
                    // Removed here so that the success screen can later add the same picture to
                    // WholePanel.
                    RightSidePanel.Children.Remove(_imgDisp);
                    UserControlProcessingScreen ucps = new UserControlProcessingScreen();
                    WholePanel.Children.Add(ucps);
                }));
        }

        /// <summary>
        /// Asks the scanner to switch its range indicators on; the reply goes to
        /// RangeIndicatorsResponse. Nothing happens if the scanner isn't connected.
        /// </summary>
        public void RunPositioning()
        {
            if (Main.Scanner.IsConnected())
            {
                // One subscription per request; RangeIndicatorsResponse removes it when the reply
                // comes in.
                Main.Scanner.SetRangeIndicatorsComplete += RangeIndicatorsResponse;
                Main.Scanner.SetRangeIndicators(true);
            }
        }

        /// <summary>
        /// On true it shows the pre-position screen; on false it hands control back to
        /// Main.RunBegin.
        /// </summary>
        public void RangeIndicatorsResponse(bool result)
        {
            // Detached first, so the next RunPositioning call doesn't leave two handlers attached
            // for its reply.
            Main.Scanner.SetRangeIndicatorsComplete -= RangeIndicatorsResponse;
            if (result)
            {
                PreparePrePosition();
            }
            else
            {
                // RunBegin is invoked on this control's dispatcher and runs before this handler
                // returns.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,new Action(Main.RunBegin));
            }
        }
    }
}
