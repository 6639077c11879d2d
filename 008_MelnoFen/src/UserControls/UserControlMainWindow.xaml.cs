using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Diagnostics;
using SelsaVex;

namespace MelnoFen.UserControls
{
	/// <summary>
	/// Interaction logic for UserControlMainWindow.xaml
	/// </summary>
	public partial class UserControlMainWindow : System.Windows.Controls.UserControl
	{
		#region Fields

		public List<string> _plateList;
		public bool IsConnected;
		public Window _myParent;
		public bool PreviouslyConnected;
		public SelsaVex.Velnonor3DImager Scanner;
		public CompensationStates _state;
		public string _justAddedDotPlate;
		private DispatcherTimer _timer;
		private bool _capabilitiesRecieved;
		private MyStyleEnum _style = MyStyleEnum.None;

		#endregion Fields

		#region Dependencies

		public static readonly DependencyProperty NetworkDiscoveryListProperty =
			DependencyProperty.Register("NetworkDiscoveryList", typeof(ObservableCollection<string>), typeof(WindowScannerNameRequest));

		public ObservableCollection<string> NetworkDiscoveryList
		{
			get
			{
				return (ObservableCollection<string>)GetValue(NetworkDiscoveryListProperty);
			}
			set
			{
				SetValue(NetworkDiscoveryListProperty, value);
			}
		}

		public string ScannerName { get; set; }

		public static readonly DependencyProperty IsTemperatureStableProperty =
			DependencyProperty.Register("IsTemperatureStable", typeof(bool), typeof(UserControlMainWindow), new UIPropertyMetadata(false));

		public bool IsTemperatureStable
		{
			get
			{
				return (bool)GetValue(IsTemperatureStableProperty);
			}
			set
			{
				SetValue(IsTemperatureStableProperty, value);
			}
		}

		public static readonly DependencyProperty DeviceDisplayNameProperty =
			DependencyProperty.Register("DeviceDisplayName", typeof(string), typeof(UserControlMainWindow), new UIPropertyMetadata("No Device"));

		public string DeviceDisplayName
		{
			get
			{
				return (string)GetValue(DeviceDisplayNameProperty);
			}
			set
			{
				SetValue(DeviceDisplayNameProperty, value);
			}
		}

		public static readonly DependencyProperty DeviceReadyProperty =
			DependencyProperty.Register("DeviceReady", typeof(int), typeof(UserControlMainWindow), new UIPropertyMetadata(0));

		public int DeviceReady
		{
			get
			{
				return (int)GetValue(DeviceReadyProperty);
			}
			set
			{
				SetValue(DeviceReadyProperty, value);
			}
		}

		public static readonly DependencyProperty DirectionsProperty =
			DependencyProperty.Register("Directions", typeof(string), typeof(UserControlMainWindow), new UIPropertyMetadata("Please Connect your unit."));

		public string Directions
		{
			get
			{
				return (string)GetValue(DirectionsProperty);
			}
			set
			{
				SetValue(DirectionsProperty, value);
			}
		}

		public static readonly DependencyProperty NextButtonTextProperty =
			DependencyProperty.Register("NextButtonText", typeof(string), typeof(UserControlMainWindow), new UIPropertyMetadata("Welcome"));

		public string NextButtonText
		{
			get
			{
				return (string)GetValue(NextButtonTextProperty);
			}
			set
			{
				SetValue(NextButtonTextProperty, value);
			}
		}

		/// <summary>
		/// Registered under the name "SelectedUC", which the ContentPresenter in the XAML binds to.
		/// Renaming that string breaks the displayed screen.
		/// </summary>
		public static readonly DependencyProperty UserControlProperty =
			DependencyProperty.Register("SelectedUC", typeof(ICompensationUserControl), typeof(UserControlMainWindow));

		public ICompensationUserControl SelectedUC
		{
			get
			{
				return (ICompensationUserControl)GetValue(UserControlProperty);
			}
			set
			{
				SetValue(UserControlProperty, value);
			}
		}

		/// <summary>
		/// Selects the compensation screen that matches the style
		/// </summary>
		public new MyStyleEnum Style
		{
			get
			{
				return _style;
			}
			set
			{
				// Only a change of value builds a new screen, so assigning the current style keeps
				// the existing screen and whatever the user entered on it. Any value other than
				// the three versions falls to the input screen. That includes None,
				// VersionInputStyle and unmatched numbers cast in UpdateBeginCompensation.
				if (value != _style)
				{
					_style = value;
					switch (_style)
					{
						case MyStyleEnum.Version0Style:
							SelectedUC = new UserControlVersion0Compensation(this);
							break;
						case MyStyleEnum.Version2Style:
							SelectedUC = new UserControlVersion2Compensation(this);
							break;
						case MyStyleEnum.Version3Style:
							SelectedUC = new UserControlVersion3Compensation(this);
							break;
						default:
							SelectedUC = new UserControlInputScreen(this);
							break;
					}
				}
			}
		}

		#endregion Dependencies

		#region Constructors

		/// <summary>
        /// Constructor that sets the name that this screen is supposed to be connected to
		/// </summary>
        /// <param name="device">name of a device (most cases an IP address)</param>
        public UserControlMainWindow(string device)
		{
            _state = CompensationStates.Connect;
            // Written before Initialize, because ConnectToAmp reads LastConnectedID to choose what
            // to connect to.
            Properties.Settings.Default.LastConnectedID = device;
			Initialize();
		}

		/// <summary>
		/// Basic constructor
		/// </summary>
		public UserControlMainWindow()
        {
			Initialize();
		}

		/// <summary>
		/// Starts empty lists, AMP connections, UI initialize
		/// </summary>
		private void Initialize()
		{
			// Register to the Application Exit event to be able to unregister from the imager's ImagerFound event
			// (otherwise scanner status update is still called after app closure)
			System.Windows.Application.Current.Exit += new ExitEventHandler(Current_Exit);

            // Register to the Imager Scanner's ImagerFound event (to call our own FoundScanner when one is found)
            SelsaVex.Velnonor3DImager.ImagerFound += FoundScanner;
			
			// The lists and DataContext must be ready before ConnectToAmp. It may open the device
			// dialog, which clears NetworkDiscoveryList, and connection replies fill _plateList.
			_plateList = new List<string>();
			DataContext = this;
			NetworkDiscoveryList = new ObservableCollection<string>();

			// Connecting happens before InitializeComponent, so IsConnected is already known when
			// the button text is chosen below.
			ConnectToAmp();
            
			InitializeComponent();

			//force start button if we are already connected
            if (IsConnected)
            {
                NextButtonText = MelnoFen.Properties.Resources.BEGIN;
            }
		}

		#endregion Constructors

		#region Update User Interface

		/// <summary>
		/// Update the UI to be used before compensation begin
		/// </summary>
		public void UpdateScreenForBegin()
		{
		    // SelectedUC stays null until a style is set, either by the capabilities reply or by
		    // the fallback timer.
		    if (SelectedUC != null)
		    {
		        SelectedUC.UpdateScreenForBegin();
		    }
		}

        /// <summary>
        /// A new input screen is created only if a different style was showing; see the Style
        /// setter.
        /// </summary>
        public void UpdateScreenForRestart()
        {
            Style = MyStyleEnum.VersionInputStyle;
        }
		#endregion Update User Interface

		#region Main Functionality

		/// <summary>
		/// Called when the application closes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Current_Exit(object sender, ExitEventArgs e)
		{
            // Un-Register to the Imager Scanner's ImagerFound event (to call our own FoundScanner when one is found)
            SelsaVex.Velnonor3DImager.ImagerFound -= FoundScanner;
		}

		/// <summary>
		/// set the parent window so we can close it when needed
		/// </summary>
		/// <param name="parent">Window object that parents this UI</param>
		public void SetParent(Window parent)
		{
			_myParent = parent;
		}

        #region Main Work

		/// <summary>
		/// Updates the ready state of the device from its connection and temperature
		/// </summary>
		private void UpdateScannerStatus()
		{
		    // DeviceReady encodes readiness: 0 not connected, 1 connected but temperature not
		    // stable, 2 connected and stable.
		    if (!IsConnected)
		    {
		        DeviceReady = 0;
                return;
		    }

		    if (IsTemperatureStable)
		    {
                // The begin screen is refreshed only on the change into 2 while connecting, at
                // Begin, or on the Version3 screen before Start (Position). Later stable reports
                // just keep 2, so the user's selection is not reset on every status update.
                if (DeviceReady != 2 && (_state == CompensationStates.Connect || _state == CompensationStates.Begin || (_state == CompensationStates.Position && SelectedUC is UserControlVersion3Compensation)))
		        {
                    DeviceReady = 2;
                    UpdateScreenForBegin();
                    return;
		        }
		        DeviceReady = 2;
		    }
		    else
		    {
		        DeviceReady = 1;
		    }
		}

		/// <summary>
        /// Called from the SDK within a background thread, we need to update the UI on the dispatcher
		/// </summary>
		/// <param name="velnonorScannerStatus">current device's state</param>
        private void OnScannerStatusUpdate(SelsaVex.Velnonor3DImagerStatus velnonorScannerStatus)
		{
			// Dependency properties may only be set on the UI thread. StartNew lets the SDK thread
			// return at once while a pool thread waits in the synchronous Invoke.
			Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(() =>
			{
                DeviceDisplayName = velnonorScannerStatus.SerialNumber;
				IsTemperatureStable = velnonorScannerStatus.TemperatureStable;

				UpdateScannerStatus();
			})));
		}

		/// <summary>
        /// Called from the SDK, pops up error message
		/// </summary>
        /// <param name="value">error message to report</param>
		private void OnScannerErrorReceived(string value)
		{
			Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(() =>
			{
                // Ignore timeouts if we are processing or a debugger is attached.
                if (value.Contains("Server has timed out"))
                {
                    // Timeout messages are dropped while processing or under a debugger. Any other
                    // error, and a timeout outside those cases, shows a modal box. The connection
                    // is rechecked only after the box is dismissed.
                    if ((_state == CompensationStates.Processing || Debugger.IsAttached))
                    {
                        return;
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(value, Properties.Resources.ServerMessage, MessageBoxButton.OK);
                        IsConnected = Scanner.IsConnected();
                        UpdateScannerStatus();
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(value, Properties.Resources.ServerMessage, MessageBoxButton.OK);
                    IsConnected = Scanner.IsConnected();
                    UpdateScannerStatus();
                }
			})));
		}

		/// <summary>
		/// Update Network List of devices
		/// </summary>
		/// <param name="aScanner">status of a device to add</param>
		public void FoundScanner(Velnonor3DImagerStatus aScanner)
		{
			Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(() =>
			{
				// Discovery can report the same scanner more than once, so entries are kept unique
				// by serial number.
				if (!NetworkDiscoveryList.Contains(aScanner.SerialNumber))
				{
					NetworkDiscoveryList.Add(aScanner.SerialNumber);
				}
			})));
		}

		#endregion Main Work

		#region Connection

		/// <summary>
		/// searches for devices to connect to by UDP
		/// </summary>
		public void DetectDevices()
		{
			// Results arrive asynchronously through ImagerFound, which Initialize routes to
			// FoundScanner.
			SelsaVex.Velnonor3DImager.Find3DImagers();
		}

		/// <summary>
		/// Starts a window that allows the user to select a device
		/// </summary>
		public void SelectDevice()
		{
			try
			{
				//Lets get a clean list of scanners to search
				NetworkDiscoveryList.Clear();
				// The list is cleared before searching so the dialog shows only scanners that
				// answer this search.
				DetectDevices();
                ScannerName = Properties.Settings.Default.LastConnectedID; //this is needed because an if you cancel the next function we need to have the last connected as prepopulated
				WindowScannerNameRequest wind = new WindowScannerNameRequest(this);
				// ConnectTo runs whatever the dialog result. On cancel, ScannerName still holds
				// the preloaded last ID, so the previous scanner is reconnected.
				wind.ShowDialog();
                //then actually connect
				ConnectTo(ScannerName);
			}
            catch (Exception)
            {
				IsConnected = Scanner.IsConnected();
			}
		}

		/// <summary>
		/// looks at existing settings to determine what we last connected to
		/// </summary>
		public void ConnectToAmp()
		{
			//Check to see if we have a connection settings file
			try
			{
		        //get our settings to connect in a general way
                ScannerName = Properties.Settings.Default.LastConnectedID;
                // The saved ID is tried first; the device dialog opens only if that connection
                // fails.
                ConnectTo(ScannerName);

				//on cancel path defaults to IsConnected = false;
				if (!IsConnected)//only if we are not connected, we are not assuming connection failed in the above code segment, as user could have pressed cancel
				{
					SelectDevice();
				}
			}
            catch(Exception)
            {
				IsConnected = Scanner.IsConnected();
            }
		}

		/// <summary>
		/// Connects to Scanner base on serial number, or IP Address, establishes default settings
		/// </summary>
		/// <param name="endpoint">Serial Nubmer, or IP Address, of 3DImager</param>
		public void ConnectTo(string endpoint)
		{
			//If this is first time connecting, establish initial settings. If the user selects cancel on the
			//server config screen, we don't want to destroy our current connection. We will also want the
			//old setup available for if the new connection fails.
			if (Scanner == null)
			{
                // The scanner object and its handlers are created once, so reconnecting does not
                // attach the handlers twice.
                Scanner = new SelsaVex.Velnonor3DImager();
                Scanner.ErrorReceived += new ErrorReceivedDelegate(OnScannerErrorReceived);
                Scanner.ImagerStatusUpdate += new ImagerStatusRecievedDelegate(OnScannerStatusUpdate);
				Scanner.AvailableDotPlatesRecieved += new AvailableDotPlateDataFilesCompleteDelegate(FoundCompensationPlates);
				Scanner.ImageAcquisitionComplete += Scanner_ImageAcquisitionComplete;
				Scanner.CapabilitiesRecieved += Scanner_CapabilitiesRecieved;
			}
			else
			{
                //stop whatever the current screen is running
                if (SelectedUC != null)
                {
                    SelectedUC.OnRunLiveStop();
                }
			}
			// Reset before Connect so the fallback timer judges only this connection's
			// capabilities reply.
			_capabilitiesRecieved = false;
            //try to connect
            IsConnected = Scanner.Connect(endpoint);
			if (IsConnected)
			{
                //fallback in case the capabilities never arrive
				_timer = new DispatcherTimer(TimeSpan.FromSeconds(2), DispatcherPriority.Background, new EventHandler(OnTimerElapsed), Application.Current.MainWindow.Dispatcher);
				_timer.Start();

                PreviouslyConnected = true;
				
				// ScannerName, not endpoint, is saved here. Both callers pass ScannerName, so the
				// two match.
				Properties.Settings.Default.LastConnectedID = ScannerName;
				Properties.Settings.Default.Save();

				Scanner.GetCapabilities();

				// The reply fills _plateList in FoundCompensationPlates and then refreshes the
				// begin screen.
				Scanner.AvailableDotPlateDataFiles();
                DeviceDisplayName = ScannerName;
                UpdateScannerStatus();
			}
			else //no connection, so update UI
			{
				//user feedback
                DeviceDisplayName = Properties.Resources.NoDevice;
                UpdateScannerStatus();
			}
		}

		private void Scanner_CapabilitiesRecieved(SelsaVex.Velnonor3DImagerCapabilities caps)
		{
			_capabilitiesRecieved = true;
			if (_timer != null)
			{
				_timer.Stop();
				_timer = null;
			}
			Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(() =>
			{
                // The first three characters of the serial pick the screen. "A01" and "A02" use
                // the input screen, and every other prefix uses the Version3 screen.
                switch (caps.SerialNumber.Substring(0,3))
                {
                    case "A01":
                    case "A02":
                        Style = MyStyleEnum.VersionInputStyle;
                        break;
                    case "A03":
                    case "A04":
                        Style = MyStyleEnum.Version3Style;
                        break;
                    default:
                        Style = MyStyleEnum.Version3Style;
                        break;
                }
                // Style is set first so UpdateConnection reaches the screen that matches these
                // capabilities.
                SelectedUC.UpdateConnection();
			})));
		}
		/// <summary>
		/// The timer fires once and stops itself whether or not capabilities came. Without them the
		/// input screen is shown and the plate list is requested again so that screen gets filled.
		/// </summary>
		private void OnTimerElapsed(object sender, EventArgs e)
		{
			if (!_capabilitiesRecieved)//just incase Scanner_CapabilitiesRecieved is late to the party....
			{
				Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(() =>
				{
                    Style = MyStyleEnum.VersionInputStyle; 
				})));
				Scanner.AvailableDotPlateDataFiles();
			}

			if (_timer != null)
			{
				_timer.Stop();
				_timer = null;
			}
		}

		private void Scanner_ImageAcquisitionComplete()
		{
		}
		#endregion

		#endregion Main Functionality

		#region Compensation Specific functions

		/// <summary>
		/// Called from SDK when that function is completed
		/// </summary>
		/// <param name="foundList">list of plates that were found</param>
		public void FoundCompensationPlates(string[] foundList)
		{
			// modify GUI on main UI thread
			_plateList.Clear();
			// Each reply replaces the list rather than adding to it. The list is filled on the
			// calling thread, and the screen refresh is queued to the UI thread.
			foreach (string plate in foundList)
			{
				_plateList.Add(plate);
			}
			Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(UpdateScreenForBegin)));
		}

		#region Dialogs

		/// <summary>
		/// Updates Selected UI comboBoxes with the list of plates
		/// </summary>
		public void InitilizeInputValues()
		{
			Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(() =>
			{
				// Both screens are filled the same way. The input screen is filled only at Begin;
				// the Version3 screen also while connecting and before Start (Position, which its
				// UpdateScreenForBegin sets before this runs).
				if (_state == CompensationStates.Begin && SelectedUC is UserControlInputScreen)
				{
					UserControlInputScreen input = SelectedUC as UserControlInputScreen;
					string lastdotPlateSelected = MelnoFen.Properties.Settings.Default.LastDotPlateSelected;
					input.DotPlateSerialNumberListValue.Clear();
					foreach (string plat in _plateList)
					{
						input.DotPlateSerialNumberListValue.Add(plat);
					}
					if (input.DotPlateSerialNumberListValue.Count > 0)
					{
						// Preselection order: the plate just uploaded, then the last one selected,
						// then the first in the list. An empty list selects nothing and leaves
						// Next unchanged.
						if (input.DotPlateSerialNumberListValue.Contains(_justAddedDotPlate))
						{
							input.DotPlateSerialNumberValue = _justAddedDotPlate;
						}
						else if (input.DotPlateSerialNumberListValue.Contains(lastdotPlateSelected))
						{
							input.DotPlateSerialNumberValue = lastdotPlateSelected;
						}
						else 
						{
							input.DotPlateSerialNumberValue = input.DotPlateSerialNumberListValue[0];
						}
						if (DeviceReady != 1)//if temperature is warming up, then input is locked down
						{
							input.NextButton.IsEnabled = true;
						}
					}
				}
				else if ((_state == CompensationStates.Connect || _state == CompensationStates.Begin || _state == CompensationStates.Position) && SelectedUC is UserControlVersion3Compensation)
				{
					UserControlVersion3Compensation input = SelectedUC as UserControlVersion3Compensation;
					string lastdotPlateSelected = MelnoFen.Properties.Settings.Default.LastDotPlateSelected;
					input.DotPlateSerialNumberListValue.Clear();
					foreach (string plat in _plateList)
					{
						input.DotPlateSerialNumberListValue.Add(plat);
					}
					if (input.DotPlateSerialNumberListValue.Count > 0)
					{
						if (input.DotPlateSerialNumberListValue.Contains(_justAddedDotPlate))
						{
							input.DotPlateSerialNumberValue = _justAddedDotPlate;
						}
						else if (input.DotPlateSerialNumberListValue.Contains(lastdotPlateSelected))
						{
							input.DotPlateSerialNumberValue = lastdotPlateSelected;
						}
						else
						{
							input.DotPlateSerialNumberValue = input.DotPlateSerialNumberListValue[0];
						}
						if (DeviceReady != 1)//if temperature is warming up, then input is locked down
						{
							input.NextButton.IsEnabled = true;
						}
					}
				}
			})));
		}

		#endregion Dialogs

		#region Main Work

		/// <summary>
		/// Starts the compensation on the connected device with the values from the UI
		/// </summary>
		public void RunBegin()
		{
			// Parameters are built and the defaults saved even when the scanner is not connected.
			// The compensation itself starts only when it is connected.
			VelnonorCompensationParameters aParameters = VerifyCompensationParams();
			if (Scanner.IsConnected())
			{
				// Each call adds one handler and each completion removes one, so repeated begins
				// do not stack handlers.
				Scanner.BeginCompensationComplete += new BeginCompensationCompleteDelegate(UpdateBeginCompensation);
				Scanner.BeginCompensation(aParameters);
			}
		}

		/// <summary>
		/// Called from SDK when the compensation has begun, switches to the screen for the reported version
		/// </summary>
		/// <param name="results">results of the begin call</param>
		public void UpdateBeginCompensation(VelnonorBeginCompensationResults results)
		{
			Task.Factory.StartNew(() => this.Dispatcher.Invoke((Action)(() =>
			{
				Scanner.BeginCompensationComplete -= new BeginCompensationCompleteDelegate(UpdateBeginCompensation);
				// The reported compensation version is cast straight to MyStyleEnum, so its
				// numbers must match the enum's values. Unmatched numbers show the input screen.
				Style = (MyStyleEnum)results.CompensationVersion;
				UpdateScreenForBegin();
			})));
		}

		/// <summary>
		/// Build a VelnonorCompensationParameters class from the values in the UI to use
		/// </summary>
		/// <returns>VelnonorCompensationParameters class loaded</returns>
		private VelnonorCompensationParameters VerifyCompensationParams()
		{
			//all modes require at least this
			VelnonorCompensationParameters aParameters = new VelnonorCompensationParameters();

			// Sets the values for a manual compensation based on user input
            if (SelectedUC is UserControlInputScreen)
            {
				// Only the input screen supplies a dot plate; other screens send default
				// parameters.
				UserControlInputScreen input = SelectedUC as UserControlInputScreen;
				aParameters = new VelnonorCompensationParameters
				{
					DotPlateFilename = input.DotPlateSerialNumberValue
				};
            }
			SaveNewDefaults(aParameters);

			return aParameters;
		}

		/// <summary>
		/// Save default values so we can just restore the next time the user runs through the compensaiton
		/// </summary>
		private void SaveNewDefaults(VelnonorCompensationParameters p)
		{
			// Overwritten with whatever the parameters carry, even from screens that set no dot
			// plate.
			Properties.Settings.Default.LastDotPlateSelected = p.DotPlateFilename;

			// A lens list is extended only when it exists and lacks the last selected lens, so
			// this path adds no duplicates. Null lists stay null until LoadCameraLensComboBoxData
			// or LoadProjectorLensComboBoxData creates them.
			if ((Properties.Settings.Default.PreviousCameraLensList != null) && (!Properties.Settings.Default.PreviousCameraLensList.Contains(Properties.Settings.Default.LastCameraLensSelected)))
			{
				Properties.Settings.Default.PreviousCameraLensList.Add(Properties.Settings.Default.LastCameraLensSelected);
			}
			if ((Properties.Settings.Default.PreviousProjectorLensList != null) && (!Properties.Settings.Default.PreviousProjectorLensList.Contains(Properties.Settings.Default.LastProjectorLensSelected)))
			{
                Properties.Settings.Default.PreviousProjectorLensList.Add(Properties.Settings.Default.LastProjectorLensSelected);
			}

			//save values back into the settings XML, can be useful to have the latest settings shown to user
			Properties.Settings.Default.Save();
		}
		#endregion Main Work
		#endregion Compensation Specific functions
	}
}
