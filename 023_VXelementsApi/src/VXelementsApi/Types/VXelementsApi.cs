/*
 * Defines the value types, interfaces and callback classes shared by the client library and the
 * process it connects to. Point3dFloat and Point3dDouble are serializable structs, so over .NET
 * remoting they travel as copies. The interfaces are reached through remoting proxies that start
 * at ApiManager.VXelements. Events run the other way: the client wraps a delegate in an invoker
 * derived from MarshalByRefObject and passes it to an event's AddEvent. The other process then
 * holds only a proxy, so its calls to op_FunctionCall execute in the client and raise the wrapped
 * handler.
 */
using System;
using System.Drawing;
using System.Reflection;

///
///
/// STANDARD TYPES
///
///
namespace VXelementsApi.Types
{

	[Obfuscation(Exclude = true)]
	[Serializable]
	public struct Point3dFloat
	{
		#region Public Members

		public float X;
		public float Y;
		public float Z;

		#endregion

		#region Methods

		public Point3dFloat(float pX, float pY, float pZ)
		{
			X = pX;
			Y = pY;
			Z = pZ;
		}

		/// <summary>
		/// Read-only indexer: 0, 1 and 2 give X, Y and Z. Any other index, such as 3 or -1, falls
		/// through the switch and returns X instead of throwing.
		/// </summary>
		public float this[int Index]
		{
			get
			{
				switch(Index)
				{
					case 0:
						return this.X;
					case 1:
						return this.Y;
					case 2:
						return this.Z;
				}
				return this.X;
			}
		}

		#endregion
	}

	[Obfuscation(Exclude = true)]
	[Serializable]
	public struct Point3dDouble
	{
		#region Public Members

		public double X;
		public double Y;
		public double Z;

		#endregion

		#region Methods

		public Point3dDouble(double pX, double pY, double pZ)
		{
			X = pX;
			Y = pY;
			Z = pZ;
		}

		/// <summary>
		/// Same mapping as the Point3dFloat indexer, in double precision; an out-of-range index
		/// such as 7 also returns X.
		/// </summary>
		public double this[int Index]
		{
			get
			{
				switch(Index)
				{
					case 0:
						return this.X;
					case 1:
						return this.Y;
					case 2:
						return this.Z;
				}
				return this.X;
			}
		}

		#endregion
	}

	/// <summary>
	/// Poses come from ITypesFactory.CreatePose3d or from properties such as ITracker.TrackerPose
	/// and ICodedTarget.Pose.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IPose3d
	{
		double[]      Pose        { get; }
		Point3dDouble Translation { get; }
		Point3dDouble Rotation    { get; }
		bool          Valid       { get; }

		Point3dDouble TransformPoint(ref Point3dDouble PointToTransform);
		Point3dDouble InverseTransformPoint(ref Point3dDouble PointToTransform);
		Point3dDouble RotatePoint(ref Point3dDouble PointToRotate);
	}

	/// <summary>
	/// Center and Normal are settable, but Code is read-only; IVXelements.Targets returns an array
	/// of these.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IPositioningTargets
	{
		Point3dFloat Center { get; set; }
		Point3dFloat Normal { get; set; }
		int          Code   { get; }
	}

	/// <summary>
	/// Reached through IVXelements.TypesFactory, so a pose is built by the connected instance
	/// rather than constructed locally.
	/// </summary>
	public interface ITypesFactory
	{
		IPose3d CreatePose3d(double[] Pose);
	}
}

///
///
/// VXPROBE API
///
///
namespace VXelementsApi.VXprobe
{
	#region Event Handler

	/// <summary>
	/// Signature for one probing measurement: a single position and direction pair plus the mode
	/// that produced it.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public delegate void SingleProbingMeasurementEventHandler
		(VXelementsApi.Types.Point3dFloat Position, VXelementsApi.Types.Point3dFloat Direction, MeasureMode Mode);

	/// <summary>
	/// Batch counterpart of the single-measurement handler; positions and directions arrive as
	/// two-dimensional float arrays rather than Point3dFloat values.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public delegate void MultipleProbingMeasurementsEventHandler
		(float[,] Position, float[,] Direction, MeasureMode Mode);

	#endregion

	#region enum types
	
	[Obfuscation(Exclude = true)]
	public enum MeasureMode
	{
		SingleShot = 0,
		MultiShot  = 1,
		ScanPoint  = 2,
		OpticalProbing = 3
	}

	#endregion

	#region event invoker
	/// <summary>
	/// Client-side callback object. Because it derives from MarshalByRefObject, passing it to
	/// AddEvent over the IPC channel gives the other side a proxy, so op_FunctionCall runs in this
	/// process and forwards to the wrapped delegate. ApiManager registers its channel with a server
	/// formatter at full type filtering so such calls can reach back.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public class SingleProbingMeasurementEventInvoker : MarshalByRefObject
	{
		#region Methods

		/// <summary>
		/// Subscribes the given delegate at construction; a null handler adds nothing, and later
		/// calls then do nothing.
		/// </summary>
		public SingleProbingMeasurementEventInvoker(SingleProbingMeasurementEventHandler EventHandler)
		{
			Handler += EventHandler;
		}

		#endregion

		#region Events

		private SingleProbingMeasurementEventHandler mpHandler;
		public event SingleProbingMeasurementEventHandler Handler
		{
			// Synchronized locks on this instance, so concurrent adds and removes from remoting
			// threads do not lose each other's subscriptions.
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add        { mpHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove     { mpHandler -= value; }
		}
		/// <summary>
		/// Invokes the subscribed delegates in order; with no subscriber it returns silently.
		/// </summary>
		protected void raise_Handler(VXelementsApi.Types.Point3dFloat Position, VXelementsApi.Types.Point3dFloat Direction, MeasureMode Mode)
		{
			if (mpHandler != null)
				mpHandler(Position, Direction, Mode);
		}

		#endregion

		#region Remoting Methods

		/// <summary>
		/// Returning null gives this remoting object an infinite lease, so it is not disconnected
		/// after the default lease time while the other process still holds a reference to it.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// The public path into the handlers: it only forwards its arguments to raise_Handler,
		/// which is protected and so cannot be called through a proxy.
		/// </summary>
		public void op_FunctionCall(VXelementsApi.Types.Point3dFloat Position, VXelementsApi.Types.Point3dFloat Direction, MeasureMode Mode)
		{
			raise_Handler(Position, Direction, Mode);
		}

		#endregion
	}

	/// <summary>
	/// Same pattern as SingleProbingMeasurementEventInvoker, carrying a batch of measurements.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public class MultipleProbingMeasurementsEventInvoker : MarshalByRefObject
	{
		#region Methods

		public MultipleProbingMeasurementsEventInvoker(MultipleProbingMeasurementsEventHandler EventHandler)
		{
			Handler += EventHandler;
		}

		#endregion

		#region Events

		private MultipleProbingMeasurementsEventHandler mpHandler;
		public event MultipleProbingMeasurementsEventHandler Handler
		{
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add        { mpHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove     { mpHandler -= value; }
		}
		protected void raise_Handler(float[,] Position, float[,] Direction, MeasureMode Mode)
		{
			if (mpHandler != null)
				mpHandler(Position, Direction, Mode);
		}

		#endregion

		#region Remoting Methods
		
		/// <summary>
		/// Infinite lease for the same reason as the single-measurement invoker.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void op_FunctionCall(float[,] Position, float[,] Direction, MeasureMode Mode)
		{
			raise_Handler(Position, Direction, Mode);
		}

		#endregion
	}

	/// <summary>
	/// Event source for single measurements: AddEvent and RemoveEvent take the invoker object, not
	/// the delegate.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface SingleProbingMeasurementEvent : VXeventBase<SingleProbingMeasurementEventInvoker>
	{
	}

	[Obfuscation(Exclude = true)]
	public interface MultipleProbingMeasurementsEvent : VXeventBase<MultipleProbingMeasurementsEventInvoker>
	{
	}

	#endregion


	[Obfuscation(Exclude=true)]
	public interface IProbeInformation
	{
		string Name        { get; }
		float  Diameter    { get; }
		bool   IsBent      { get; }
		bool   IsCalibrated{ get; }
	}

	/// <summary>
	/// ProbesChangedEvent, ActiveProbeChangedEvent and the button events use the parameterless
	/// VXevent, while measurements arrive through the typed events that carry data.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public interface IVXprobe
	{
	    #region Properties

		VXevent ActiveProbeChangedEvent    { get; }
		VXevent ProbesChangedEvent         { get; }
		VXevent StatusChangedEvent         { get; }
		VXevent ProbePositionChangedEvent  { get; }
		SingleProbingMeasurementEvent SingleProbingMeasurementEvent      { get; }
		MultipleProbingMeasurementsEvent MultipleProbingMeasurementsEvent   { get; }

		VXevent ValidateButtonClickedEvent       { get; }
		VXevent ValidateButtonLongClickedEvent   { get; }
		VXevent CancelButtonClickedEvent         { get; }
		VXevent CancelButtonLongClickedEvent     { get; }
		VXevent ArrowUpButtonEvent           { get; }
		VXevent ArrowDownButtonEvent         { get; }

		bool   IsProbeReady{ get; }
		bool   IsProbeVisible   { get; }
		bool   ToggleProbingModeWithProbe   { get; set; }

		VXelementsApi.Types.Point3dFloat CurrentProbePosition{ get; }
		VXelementsApi.Types.Point3dFloat CurrentProbeDirection{ get; }

		IProbeInformation ActiveProbe { get; }
		IProbeInformation[] Probes    { get; }

		bool IsAutomaticProbeDetectionSupported	{ get; }
		#endregion

		#region Methods

		/// <summary>
		/// ActivateProbe, RenameProbe and RemoveProbe address probes by name, so a name works as
		/// the key; the current list is read back through Probes.
		/// </summary>
		void ActivateProbe(string ProbeName);

		void CalibrateProbe();
		void AddProbe(string ProbeName, float Diameter, bool IsBent);
		void RenameProbe(string CurrentProbeName, string NewProbeName);
		void RemoveProbe(string ProbeName);

		void MeasureAllOpticalTargets();
		#endregion
	}
}

namespace VXelementsApi.VXremote
{
	#region Methods
	/// <summary>
	/// IsAvailable and IsActive are read-only; the state changes only through Enable and Disable.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public interface IVXremote
	{
		#region Properties
		bool IsAvailable{ get; }
		bool IsActive   { get; }
		#endregion

		#region Methods
		void Enable();
		void Disable();
		#endregion
	}
	#endregion
}

///
///
///  VXSCAN
/// 
namespace VXelementsApi.VXscan
{
	#region enum type
	
	[Obfuscation(Exclude = true)]
	public enum ScanMode
	{
		Surface = 0,
		Points = 1
	}

	/// <summary>
	/// Numbers are assigned explicitly and run without gaps from 0 to 15; the chosen value is
	/// passed to IVXscan.SaveTriangleModel.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public enum FileFormat
	{
		StlBinary		= 0,
		StlAscii		= 1,
		Points3DFile	= 2,
		Wavefront		= 3,
		Zpr				= 4,
		VrmlV1			= 5,
		VrmlV2			= 6,
		PlyAscii		= 7,
		PlyBinary		= 8,
		X3dGzip			= 9,
		X3dAsciiEmbedded= 10,
		X3dAsciiSeparated=11,
		MayaAscii		= 12,
		Collada			= 13,
		FbxBinary		= 14,
		FbxAscii		= 15
	}

	#endregion

	#region model interfaces

	[Obfuscation(Exclude=true)]
	public interface IPointsModel
	{
		float[,] Vertex { get; }
		float[,] Normal { get; }
	}

	[Obfuscation(Exclude=true)]
	public interface ITriangleModel
	{
		float[,] Vertex				{ get; }
		float[,] Normal				{ get; }
		uint[,]  Triangles			{ get; }
		float[,] TextureCoordinate	{ get; }
		Bitmap   Texture			{ get; }

	}
	#endregion

	/// <summary>
	/// Surface and point scanning each have a paired IsXSupported and XEnabled flag, and ScanMode
	/// selects between the two ScanMode values.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IVXscan
	{
		#region Properties

		VXevent ScanStartedEvent       { get; }
		VXevent ScanStoppedEvent       { get; }
		VXevent ScanChangedEvent       { get; }
		bool    IsReadyToScan      { get; }
		bool    IsScanningStarted  { get; }
		bool    IsScanAvailable    { get; }
		bool    IsSurfaceScanSupported { get; }
		bool    SurfaceScanEnabled { get; set; }
		bool    IsPointScanSupported   { get; }
		bool    PointScanEnabled   { get; set; }
		bool    IsTextureSupported { get; }
		ScanMode ScanMode         { get; set; }

		ITriangleModel TriangleModel    { get; }
		IPointsModel PointsModel     { get; }
		uint FrameCount        { get; }
		VXevent ValidateButtonClickedEvent       { get; }
		VXevent ValidateButtonLongClickedEvent   { get; }
		VXevent CancelButtonClickedEvent         { get; }
		VXevent CancelButtonLongClickedEvent     { get; }
		VXevent ArrowUpButtonEvent           { get; }
		VXevent ArrowDownButtonEvent         { get; }
		#endregion

		#region Methods

		void ShowScanWindow(bool StartScanning);
		void ShowScanWindow();
		void SaveTriangleModel(string FileName, FileFormat FileFormat);

		void ImportScannerConfiguration(string FileName);
		void ExportScannerConfiguration(string FileName);
		void ImportSessionParameters(string FileName);
		void ExportSessionParameters(string FileName);
		#endregion
	}
}

///
///
/// VXSHOT
/// 
namespace VXelementsApi.VXshot
{
	[Obfuscation(Exclude=true)]
	public interface ICodedTarget
	{
		int Code    { get; }
		VXelementsApi.Types.IPose3d Pose  { get; }
	}

	/// <summary>
	/// Targets returns plain positions, while CodedTargets returns targets that carry a code and a
	/// full pose.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public interface IVXshot
	{
		#region Properties
		VXevent ShootingStartedEvent { get; }
		VXevent ShootingStoppedEvent { get; }
		VXevent ModelChangedEvent    { get; }
		bool IsShootingStarted       { get; }
		VXelementsApi.Types.Point3dFloat[]   Targets        { get; }
		ICodedTarget[]       CodedTargets   { get; }
		#endregion

		#region Methods

		void ShowShootingWindow();
		#endregion
	}
}

///
///
/// VXTRACK
/// 
namespace VXelementsApi.VXtrack
{
	#region event invoker
	/// <summary>
	/// Called with the model whose detection finished; the argument type is the memberless
	/// ITrackingModel interface.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public delegate void DetectModelStoppedEventHandler(ITrackingModel NewTrackingModel);

	/// <summary>
	/// Same invoker pattern as the probing invokers, wrapping a single-argument handler.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class DetectModelStoppedEventInvoker : MarshalByRefObject
	{
		#region Methods

		public DetectModelStoppedEventInvoker(DetectModelStoppedEventHandler EventHandler)
		{
			Handler += EventHandler;
		}

		#endregion

		#region Events

		private DetectModelStoppedEventHandler mpHandler;
		public event DetectModelStoppedEventHandler Handler
		{
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add        { mpHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove     { mpHandler -= value; }
		}
		protected void raise_Handler(ITrackingModel NewTrackingModel)
		{
			if (mpHandler != null)
				mpHandler(NewTrackingModel);
		}

		#endregion

		#region Remoting Methods

		/// <summary>
		/// Infinite lease, as with the other invokers.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void op_FunctionCall(ITrackingModel NewTrackingModel)
		{
			raise_Handler(NewTrackingModel);
		}

		#endregion
	}
	#endregion

	/// <summary>
	/// Declares no members; IVXelements.VXtrack returns it.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public interface IVXtrack
	{
	}

	[Obfuscation(Exclude=true)]
	public interface ITrackingModel
	{
	}

	[Obfuscation(Exclude=true)]
	public interface ITrackingEntity
	{
	}

	/// <summary>
	/// Adds a code and a settable origin-offset pose to the otherwise empty ITrackingEntity.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public interface ITrackingCodedTarget : ITrackingEntity
	{
		int Code    { get; }
		VXelementsApi.Types.IPose3d OriginOffset { get; set; }
	}
}

///
///
/// TRACKER
/// 
namespace VXelementsApi.Tracker
{
	/// <summary>
	/// Explicit values 0 to 3; the mode is read and set through ITracker.ReferencingMode.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public enum ReferencingMode
	{
		Sensor    = 0,
		Static    = 1,
		Dynamic   = 2,
		Automatic = 3
	}

	/// <summary>
	/// Status is given both as text and as a colour. TrackerPose is an IPose3d that carries its own
	/// Valid flag, and IsTrackerPoseAvailable reports availability separately.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface ITracker
	{
		#region Properties
		VXevent TrackerPoseChangedEvent      { get; }
		bool    IsReady                      { get; }
		bool    IsCalibrationPossible        { get; }
		bool    IsTrackerPoseAvailable       { get; }
		VXevent DetectTargetStartedEvent     { get; }
		VXevent DetectTargetStoppedEvent     { get; }
		string  Status                       { get; }
		Color   StatusColor                  { get; }
		DateTime LastCalibrationDate         { get; }
		VXelementsApi.Types.IPose3d TrackerPose { get; }
		ReferencingMode ReferencingMode      { get; set; }
		int     ObservedReferenceTargetCount { get; }
		int     ReferenceTargetCount         { get; }
		float   TrackerVolume                { get; }
		#endregion

		#region Methods
		void Calibrate();
		void DetectTargets();
		void AutoDetectTargets();
		void ImportTargetsAndAlign(string FileName);
		#endregion
	}
}
