/*
 * Declares the callback surface of the imager wrapper: managed result classes that copy fields out
 * of BriroRo structs through pointers, public delegates that take managed types, internal unsafe
 * twins that take BriroRo pointers, and status enums. Each result class reads its struct once in
 * an internal unsafe constructor, so callers hold plain field values and never touch the pointer.
 * The stage delegates (align, calibrate, move, return to home) are declared with no internal twin.
 */
namespace SelsaVex {

using System;
using System.Runtime.InteropServices;
using BriroRo = Velnonor3DImagerSdk;

/// <summary>
/// Holds an ID, a pixel position as unsigned integers, a centre as three doubles and a
/// single-precision confidence.
/// </summary>
public class Target {
  public string ID;
  public uint screenX;
  public uint screenY;
  public double centerX;
  public double centerY;
  public double centerZ;
  public float  confidence;
}


public class VelnonorBeginCompensationResults {
  public bool Success;
  public int CompensationVersion;

  /// <summary>
  /// Copies both fields through the pointer when constructed, so r must point to a valid struct for
  /// the duration of this call.
  /// </summary>
  unsafe internal VelnonorBeginCompensationResults(BriroRo.VelnonorBeginCompensationResults* r) {
    Success = r->Success;
    CompensationVersion = r->CompensationVersion;
  }
}


public class VelnonorSelfCalibrationCheckResults {
  public bool ValidCapture;
  public bool WithinTolerance;

  unsafe internal VelnonorSelfCalibrationCheckResults(BriroRo.VelnonorSelfCalibrationCheckResults* r) {
    ValidCapture = r->ValidCapture;
    WithinTolerance = r->WithinTolerance;
  }
}

public class VelnonorCompensationResults {
  public bool Success;
  public bool Complete;
  public short Next;

  /// <summary>
  /// Next is copied as a short with no range check or conversion.
  /// </summary>
  unsafe internal VelnonorCompensationResults(BriroRo.VelnonorCompensationResults* r) {
    Success = r->Success;
    Complete = r->Complete;
    Next = r->Next;
  }
}



public delegate void ImagerFoundDelegate(Velnonor3DImagerStatus imager);
/// <summary>
/// Each internal delegate pairs with the public one above it: it takes a pointer to the BriroRo
/// struct, while the public one takes the managed type.
/// </summary>
internal unsafe delegate void InternalImagerFoundDelegate(BriroRo.Velnonor3DImagerStatus* imager);

public delegate void LogFileReceivedDelegate(LogFileResult results);
internal unsafe delegate void InternalLogFileReceivedDelegate(BriroRo.LogFileResult* results);

public delegate void DiagnosticCompleteDelegate(Velnonor3DImagerDiagnosticResult results);
internal unsafe delegate void InternalDiagnosticCompleteDelegate(BriroRo.Velnonor3DImagerDiagnosticResult* results);

public delegate void ImagerCapabilitiesRecieved(Velnonor3DImagerCapabilities caps);
internal unsafe delegate void InternalImagerCapabilitiesRecieved(BriroRo.Velnonor3DImagerCapabilities* caps);

public delegate void ImagerStatusRecievedDelegate(Velnonor3DImagerStatus status);
internal unsafe delegate void InternalImagerStatusRecievedDelegate(BriroRo.Velnonor3DImagerStatus* status);

public delegate void ErrorReceivedDelegate(string err);
/// <summary>
/// Here char* points to 16-bit UTF-16 characters, while the public twin receives an already built
/// managed string.
/// </summary>
internal unsafe delegate void InternalErrorReceivedDelegate(char* err);

public delegate void SelfCalibrationCheckCompleteDelegate(VelnonorSelfCalibrationCheckResults results);
internal unsafe delegate void InternalSelfCalibrationCheckCompleteDelegate(BriroRo.VelnonorSelfCalibrationCheckResults* results);

public delegate void BeginCompensationCompleteDelegate (VelnonorBeginCompensationResults results);
internal unsafe delegate void InternalBeginCompensationCompleteDelegate(BriroRo.VelnonorBeginCompensationResults* results);

public delegate void RunCompensationPositionCompleteDelegate(VelnonorCompensationResults results);
internal unsafe delegate void InternalRunCompensationPositionCompleteDelegate(BriroRo.VelnonorCompensationResults* results);

public delegate void AcquisitionCompleteDelegate();
internal delegate void InternalAcquisitionCompleteDelegate();

/// <summary>
/// U1 marshals the bool as a single byte instead of the four-byte default used for delegate
/// parameters.
/// </summary>
public delegate void SetRangeIndicatorsCompleteDelegate(
	[MarshalAs(UnmanagedType.U1)] 	bool rangeLightStatus);
internal delegate void InternalSetRangeIndicatorsCompleteDelegate(
	[MarshalAs(UnmanagedType.U1)] 	bool rangeLightStatus);

/// <summary>
/// Values are sequential, not bit flags, so OR-ing them gives wrong answers: Acceptable | Bad is 3,
/// which reads as Uncompensated.
/// </summary>
public enum CompStatus : ushort {
  Good = 0,
  Acceptable = 1,
  Bad = 2,
  Uncompensated = 3
};


/// <summary>
/// Each non-zero value is one bit, but the enum lacks FlagsAttribute, so a combined status such as
/// Temperature | Stability (value 3) prints as the number 3, not the names.
/// </summary>
public enum PointCloudStatus : uint {
  Good            = 0,
  Temperature     = (1 << 0),
  Stability       = (1 << 1),
  CompensationCheck   = (1 << 2),
};


/// <summary>
/// All is 65535, every bit of the ushort, so it covers Right | Left (3) plus all higher bits; a
/// test such as (cams &amp; Cameras.Left) != 0 is true for All.
/// </summary>
[System.FlagsAttribute]public enum Cameras : ushort {
  Right = 1,
  Left = 2,
  All = 65535,    
};


public delegate void SnapImageReadyDelegate(VelnonorImage img);
internal unsafe delegate void InternalSnapImageReadyDelegate(BriroRo.VelnonorImage* img);

public delegate void OptimalExposuresCompleteDelegate(VelnonorExposures exp);
internal unsafe delegate void InternalOptimalExposuresCompleteDelegate(BriroRo.VelnonorExposures* exp);

public delegate void PointCloudReadyDelegate(VelnonorPointCloud pc);
internal unsafe delegate void InternalPointCloudReadyDelegate(BriroRo.VelnonorPointCloud* pc);

public delegate void AlignStageCompleteDelegate(
	[MarshalAs(UnmanagedType.U1)] 	bool status);

public delegate void CalibrateStageCompleteDelegate(
	[MarshalAs(UnmanagedType.U1)] 	bool status);

public delegate void MoveStageCompleteDelegate(float degreesMoved);

public delegate void StageReturnToHomeCompleteDelegate(float degreesMoved);

/// <summary>
/// The public callback receives a managed string array, while its internal twin receives a pointer
/// to a BriroRo.StringVector.
/// </summary>
public delegate void AvailableDotPlateDataFilesCompleteDelegate(
	
 
      string[] platesList );
	/// <summary>
	/// The plate list arrives as a pointer to an BriroRo.StringVector, while the public callback
	/// receives a string array.
	/// </summary>
	internal unsafe delegate void
  		InternalAvailableDotPlateDataFilesCompleteDelegate(
      		BriroRo.StringVector* platesList);

public delegate void AddDotPlateDataFileCompleteDelegate(
	[MarshalAs(UnmanagedType.U1)] 	bool status);
internal delegate void InternalAddDotPlateDataFileCompleteDelegate(
	[MarshalAs(UnmanagedType.U1)] 	bool status);

} // !SelsaVex namespace
