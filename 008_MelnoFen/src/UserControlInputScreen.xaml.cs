/*
 * A WPF input screen for starting a compensation run, which binds to its own dependency properties
 * and works through the main window in Main. The user picks a dot plate file. The screen
 * subscribes once to the scanner's completion event, uploads the file, and on success asks the
 * scanner for its plate list again. The main window's plate handler then calls back into
 * UpdateScreenForBegin, which sets the Begin state, enables or disables Next from DeviceReady, and
 * has Main refill the plate combo box. Next hands off to Main.RunBegin, which reads
 * DotPlateSerialNumberValue as the plate file name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MelnoFen.UserControls;
using SelsaVex;
using System.Windows.Forms;

namespace MelnoFen
{
    /// <summary>
    /// Interaction logic for UserControlInputScreen.xaml
    /// </summary>
    public partial class UserControlInputScreen : System.Windows.Controls.UserControl, ICompensationUserControl
    {
        #region Dependencies

        /// <summary>
        /// Registered without metadata, so each string or array property starts as null and each
        /// focal-length property starts at the enum's default value until something sets it.
        /// </summary>
        public static readonly DependencyProperty CameraLensSerialNumberValueProperty =
            DependencyProperty.Register("CameraLensSerialNumberValue", typeof(string), typeof(UserControlInputScreen));

        public string CameraLensSerialNumberValue
        {
            get
            {
                return (string)GetValue(CameraLensSerialNumberValueProperty);
            }
            set
            {
                SetValue(CameraLensSerialNumberValueProperty, value);
            }
        }
        public static readonly DependencyProperty CameraLensSerialNumberListValueProperty =
            DependencyProperty.Register("CameraLensSerialNumberListValue", typeof(string[]), typeof(UserControlInputScreen));

        public string[] CameraLensSerialNumberListValue
        {
            get
            {
                return (string[])GetValue(CameraLensSerialNumberListValueProperty);
            }
            set
            {
                SetValue(CameraLensSerialNumberListValueProperty, value);
            }
        }
		
        public static readonly DependencyProperty ProjectorLensSerialNumberValueProperty =
            DependencyProperty.Register("ProjectorLensSerialNumberValue", typeof(string), typeof(UserControlInputScreen));

        public string ProjectorLensSerialNumberValue
        {
            get
            {
                return (string)GetValue(ProjectorLensSerialNumberValueProperty);
            }
            set
            {
                SetValue(ProjectorLensSerialNumberValueProperty, value);
            }
        }
        public static readonly DependencyProperty ProjectorLensSerialNumberListValueProperty =
            DependencyProperty.Register("ProjectorLensSerialNumberListValue", typeof(string[]), typeof(UserControlInputScreen));

        public string[] ProjectorLensSerialNumberListValue
        {
            get
            {
                return (string[])GetValue(ProjectorLensSerialNumberListValueProperty);
            }
            set
            {
                SetValue(ProjectorLensSerialNumberListValueProperty, value);
            }
        }

        public static readonly DependencyProperty DotPlateSerialNumberValueProperty =
            DependencyProperty.Register("DotPlateSerialNumberValue", typeof(string), typeof(UserControlInputScreen));

        public string DotPlateSerialNumberValue
        {
            get
            {
                return (string)GetValue(DotPlateSerialNumberValueProperty);
            }
            set
            {
                SetValue(DotPlateSerialNumberValueProperty, value);
            }
        }
        /// <summary>
        /// Set to an empty collection in the constructor. Main.InitilizeInputValues clears and
        /// refills this same instance, so bound controls see the changes through collection
        /// notifications rather than through a property change.
        /// </summary>
        public static readonly DependencyProperty DotPlateSerialNumberListValueProperty =
            DependencyProperty.Register("DotPlateSerialNumberListValue", typeof(ObservableCollection<string>), typeof(UserControlInputScreen));

        public ObservableCollection<string> DotPlateSerialNumberListValue
        {
            get
            {
                return (ObservableCollection<string>)GetValue(DotPlateSerialNumberListValueProperty);
            }
            set
            {
                SetValue(DotPlateSerialNumberListValueProperty, value);
            }
        }

        public static readonly DependencyProperty CameraFocalLengthValueProperty =
            DependencyProperty.Register("CameraFocalLengthValue", typeof(FOCAL_LENGTH_TYPE), typeof(UserControlInputScreen));

        public FOCAL_LENGTH_TYPE CameraFocalLengthValue
        {
            get
            {
                return (FOCAL_LENGTH_TYPE)GetValue(CameraFocalLengthValueProperty);
            }
            set
            {
                SetValue(CameraFocalLengthValueProperty, value);
            }
        }

        public static readonly DependencyProperty ProjectorFocalLengthValueProperty =
            DependencyProperty.Register("ProjectorFocalLengthValue", typeof(FOCAL_LENGTH_TYPE), typeof(UserControlInputScreen));

        public FOCAL_LENGTH_TYPE ProjectorFocalLengthValue
        {
            get
            {
                return (FOCAL_LENGTH_TYPE)GetValue(ProjectorFocalLengthValueProperty);
            }
            set
            {
                SetValue(ProjectorFocalLengthValueProperty, value);
            }
        }
        #endregion Dependencies

        /// <summary>
        /// Set once in the constructor. Every scanner call and all shared state (_state,
        /// _justAddedDotPlate, DeviceReady) go through this reference.
        /// </summary>
        public UserControlMainWindow Main { get; set; }

        #region Functions

        /// <summary>
        /// Builds the camera lens choices from settings. A null saved list is replaced by a new one
        /// seeded with LastCameraLensSelected. An empty list yields a one-item array with that
        /// value but leaves the list empty. Otherwise the entries are copied in order, so ["a","b"]
        /// gives ["a","b"]. Settings are changed in memory only and not saved here.
        /// </summary>
        private string[] LoadCameraLensComboBoxData()
        {
            int numberOfEntries = 0;
            int count = 0;
            if (MelnoFen.Properties.Settings.Default.PreviousCameraLensList != null)
            {
                numberOfEntries = MelnoFen.Properties.Settings.Default.PreviousCameraLensList.Count;
                string[] retList = new string[numberOfEntries];
                if (numberOfEntries == 0)
                {
                    retList = new string[1];
                    retList[0] = MelnoFen.Properties.Settings.Default.LastCameraLensSelected;
                    return retList;
                }//if we have an empty list then we still want to add the one entry
                foreach (string entry in MelnoFen.Properties.Settings.Default.PreviousCameraLensList)
                {
                    retList[count++] = entry;
                }
                return retList;
            }
            else
            {
                string[] retList = new string[1];
                retList[0] = MelnoFen.Properties.Settings.Default.LastCameraLensSelected;
                MelnoFen.Properties.Settings.Default.PreviousCameraLensList = new System.Collections.Specialized.StringCollection();
                MelnoFen.Properties.Settings.Default.PreviousCameraLensList.Add(MelnoFen.Properties.Settings.Default.LastCameraLensSelected);
                return retList;
            }
        }
        /// <summary>
        /// Same steps as LoadCameraLensComboBoxData, using the projector lens list and
        /// LastProjectorLensSelected.
        /// </summary>
        private string[] LoadProjectorLensComboBoxData()
        {
            int numberOfEntries = 0;
            int count = 0;
            if (MelnoFen.Properties.Settings.Default.PreviousProjectorLensList != null)
            {
                numberOfEntries = MelnoFen.Properties.Settings.Default.PreviousProjectorLensList.Count;
                string[] retList = new string[numberOfEntries];
                if (numberOfEntries == 0)
                {
                    retList = new string[1];
                    retList[0] = MelnoFen.Properties.Settings.Default.LastProjectorLensSelected;
                    return retList;
                }//if we have an empty list then we still want to add the one entry
                foreach (string entry in MelnoFen.Properties.Settings.Default.PreviousProjectorLensList)
                {
                    retList[count++] = entry;
                }
                return retList;
            }
            else
            {
                string[] retList = new string[1];
                retList[0] = MelnoFen.Properties.Settings.Default.LastProjectorLensSelected;
                MelnoFen.Properties.Settings.Default.PreviousProjectorLensList = new System.Collections.Specialized.StringCollection();
                MelnoFen.Properties.Settings.Default.PreviousProjectorLensList.Add(MelnoFen.Properties.Settings.Default.LastProjectorLensSelected);
                return retList;
            }
        }

        #endregion Functions


        #region Constructor

        /// <summary>
        /// DataContext is set and the plate collection is created before InitializeComponent, so
        /// the XAML bindings resolve against this instance and find a non-null list.
        /// </summary>
        public UserControlInputScreen(UserControlMainWindow main)
        {
            //keep a reference to the main window
            Main = main;

            //connect this UI instance to window
            this.DataContext = this;

            //now instantiate the combobox lists
            DotPlateSerialNumberListValue = new ObservableCollection<string>();

            InitializeComponent();
        }

        private void AddDotPlate_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog op = new OpenFileDialog();
                op.Filter = "Dot plate files (*.fdp)|*.fdp;";
                op.ShowDialog();
                // A cancelled dialog leaves FileName empty, so nothing is uploaded.
                if (op.FileName != string.Empty)
                {
                    try
                    {
                        // Takes the file name after the last backslash and then the text up to the
                        // first underscore as the serial number, e.g. C:\plates\AB12_x.fdp gives
                        // AB12. With no underscore, IndexOf returns -1, Substring throws, and the
                        // inner catch shows the UnableToRead message.
                        int firstSlashIndex = op.FileName.LastIndexOf('\\');
                        firstSlashIndex++;
                        int serialNumberDelimiter = op.FileName.IndexOf('_', firstSlashIndex);
                        string serialnumberScan = op.FileName.Substring(firstSlashIndex, serialNumberDelimiter - firstSlashIndex);
                        bool dotplatefileExists = false;
                        // Any listed plate whose name starts with the serial number counts as a
                        // match, and that triggers the overwrite prompt.
                        foreach (string dotPlateFile in DotPlateSerialNumberListValue.Where(dotPlateName => dotPlateName.StartsWith(serialnumberScan)))
                        {
                            dotplatefileExists = true;
                        }
                        if (dotplatefileExists)
                        {
                            MessageBoxResult mResult = System.Windows.MessageBox.Show(Properties.Resources.OverwriteFdpWarning, "", MessageBoxButton.YesNo);
                            if(mResult == MessageBoxResult.No)
                            {
                                return;
                            }
                        }
                        // Subscribed before the upload starts so the completion callback cannot be
                        // missed. The handler removes itself when it runs.
                        Main.Scanner.AddDotPlateFileComplete += new AddDotPlateDataFileCompleteDelegate(AddDotPlateDataFileResponse);
                        Main.Scanner.AddDotPlateDataFile(op.FileName);
                        // Keeps the full file name, extension included. InitilizeInputValues
                        // selects it when it appears in the refreshed plate list.
                        Main._justAddedDotPlate = op.FileName.Substring(firstSlashIndex, op.FileName.Length - firstSlashIndex);
                    }
                    catch (Exception exc)
                    {
                        System.Windows.MessageBox.Show(MelnoFen.Properties.Resources.UnableToRead + exc.ToString());
                    }
                }
            }
            catch (Exception)
            {
                //User might hit cancel so don't care about errors
            }
        }

        /// <summary>
        /// Removing a newly built delegate works because delegates compare by target and method. On
        /// success, the refreshed list arrives through the main window's AvailableDotPlatesRecieved
        /// handler, which leads back to UpdateScreenForBegin.
        /// </summary>
        private void AddDotPlateDataFileResponse(bool response)
        {
            //only want the one time response from when the user added this
            Main.Scanner.AddDotPlateFileComplete -= new AddDotPlateDataFileCompleteDelegate(AddDotPlateDataFileResponse);
            if (!response)
            {
                System.Windows.MessageBox.Show(MelnoFen.Properties.Resources.InvalidFDPFile);
                return;
            }
            //update available dot plates
            Main.Scanner.AvailableDotPlateDataFiles();
        }

        /// <summary>
        /// RunBegin saves the selected plate to settings and starts compensation only when the
        /// scanner reports a connection. Otherwise nothing happens.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            Main.RunBegin();
        }
        #endregion Constructor

        #region Update UI

        /// <summary>
        /// DeviceReady is 0 when disconnected, 1 when connected but the temperature is not stable,
        /// and 2 when stable. Only the value 1 disables Next here.
        /// </summary>
        public void UpdateScreenForBegin()
        {
            if (Main.DeviceReady == 1)//if temperature not stable, we shouldn't be able to press next
            {
                NextButton.IsEnabled = false;
            }
            else
            {
                NextButton.IsEnabled = true;
            }
            Main.NextButtonText = MelnoFen.Properties.Resources.BEGIN;
            // The Begin state is what lets InitilizeInputValues fill this screen. That refill is
            // queued through a task onto the dispatcher, so the Contains check below sees the list
            // as it stood before the refill.
            Main._state = CompensationStates.Begin;
            Main.InitilizeInputValues();
            //lastly clear the last output if they click restart
            if (!DotPlateSerialNumberListValue.Contains(DotPlateSerialNumberValue))
            {
                DotPlateSerialNumberValue = "";
                NextButton.IsEnabled = false;
            }
        }
        /// <summary>
        /// Stores the choice in settings memory only. It is written to disk by a later Save, such
        /// as the one in SaveNewDefaults or in ConnectTo.
        /// </summary>
        private void SelectedDotPlate_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MelnoFen.Properties.Settings.Default.LastDotPlateSelected = DotPlateSerialNumberValue;
        }


        /// <summary>
        /// ConnectTo calls this when reconnecting with an existing scanner, so leaving it empty
        /// keeps the entered values across a reconnect.
        /// </summary>
        public void OnRunLiveStop()
        {
            //do nothing, user can calibrate in the middle of a run without loosing input info
            //this is handled by the next button enable
        }

        /// <summary>
        /// Called by the main window after the scanner's capabilities arrive and the screen style
        /// is chosen. This screen has nothing to refresh.
        /// </summary>
        public void UpdateConnection()
        {
        }

        #endregion Update UI

    }
}
