/*
 * Exposes a native MeshLinearDimVV object through the MeshDimBase overrides, storing a
 * derived-type handle while the base keeps an upcast pointer to the same object. Every data
 * setter, validation and calculation call forwards that handle to the corresponding native
 * routine, then converts a pending native error into a thrown exception. Memory follows the
 * ownership flag: an owned native object is deleted once in Dispose, which the finalizer also
 * calls, and the base is disposed after this layer.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class MeshLinearDimVV : MeshDimBase {
  /// <summary>
  /// Handle used by every forwarding method; becomes zero once Dispose has run.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast is done natively, since the base pointer may need adjusting for the derived layout.
  /// </summary>
  public MeshLinearDimVV(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshLinearDimVV_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(MeshLinearDimVV obj) {
    // Callers pass the result straight into native calls; a null wrapper yields a null pointer
    // there.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshLinearDimVV() {
    Dispose();
  }

  /// <summary>
  /// Safe to call more than once: the second call finds a zero handle and only re-runs suppression
  /// and base cleanup.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Only runs for owned objects; a borrowed pointer is merely dropped.
          csharpapiv3PINVOKE.delete_MeshLinearDimVV(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Constructs and takes ownership of a new native object, throwing if native construction
  /// reported an error.
  /// </summary>
  public MeshLinearDimVV() : this(csharpapiv3PINVOKE.new_MeshLinearDimVV(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool SetPointData(Vector3DArray pickedPts) {
    // Exceptions from the native setter are rethrown here, so a false result means the native code
    // declined the data without erroring.
    bool ret = csharpapiv3PINVOKE.MeshLinearDimVV_SetPointData(swigCPtr, Vector3DArray.getCPtr(pickedPts));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetLineData(Vector3DArray pickedLines) {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimVV_SetLineData(swigCPtr, Vector3DArray.getCPtr(pickedLines));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetPlaneData(Vector3DArray pickedPlanes) {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimVV_SetPlaneData(swigCPtr, Vector3DArray.getCPtr(pickedPlanes));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool ValidateData() {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimVV_ValidateData(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool Calc(SWIGTYPE_p_double dimOverall, SWIGTYPE_p_double dimX, SWIGTYPE_p_double dimY, SWIGTYPE_p_double dimZ, Vector3D dimCenter, Vector3DArray newPts) {
    // Calc forwards the four double pointers and the center and point-array handles unchanged, so
    // it needs the data set and, if required, validated first.
    bool ret = csharpapiv3PINVOKE.MeshLinearDimVV_Calc(swigCPtr, SWIGTYPE_p_double.getCPtr(dimOverall), SWIGTYPE_p_double.getCPtr(dimX), SWIGTYPE_p_double.getCPtr(dimY), SWIGTYPE_p_double.getCPtr(dimZ), Vector3D.getCPtr(dimCenter), Vector3DArray.getCPtr(newPts));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
