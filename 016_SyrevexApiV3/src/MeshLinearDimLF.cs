/*
 * Wraps a native linear-dimension object in a managed class that forwards picked points, lines and
 * planes, validation and a calculation to native functions. Each call passes the stored handle,
 * then rethrows any exception the native side left pending before returning. Dispose deletes the
 * native object only when this wrapper owns it, and the finalizer uses the same path.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class MeshLinearDimLF : MeshDimBase {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast pointer while this class keeps the original, so both layers address
  /// one native object.
  /// </summary>
  public MeshLinearDimLF(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshLinearDimLF_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(MeshLinearDimLF obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of C#
    // throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshLinearDimLF() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deleting, so a repeated Dispose cannot delete the native
          // object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MeshLinearDimLF(swigCPtr);
        }
        // The zeroed handle makes any later Dispose skip the native release.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Passing true makes this wrapper the owner that Dispose later deletes.
  /// </summary>
  public MeshLinearDimLF() : this(csharpapiv3PINVOKE.new_MeshLinearDimLF(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool SetPointData(Vector3DArray pickedPts) {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimLF_SetPointData(swigCPtr, Vector3DArray.getCPtr(pickedPts));
    // A pending native exception is thrown here instead of the returned flag being trusted.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetLineData(Vector3DArray pickedLines) {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimLF_SetLineData(swigCPtr, Vector3DArray.getCPtr(pickedLines));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetPlaneData(Vector3DArray pickedPlanes) {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimLF_SetPlaneData(swigCPtr, Vector3DArray.getCPtr(pickedPlanes));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool ValidateData() {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimLF_ValidateData(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool Calc(SWIGTYPE_p_double dimOverall, SWIGTYPE_p_double dimX, SWIGTYPE_p_double dimY, SWIGTYPE_p_double dimZ, Vector3D dimCenter, Vector3DArray newPts) {
    bool ret = csharpapiv3PINVOKE.MeshLinearDimLF_Calc(swigCPtr, SWIGTYPE_p_double.getCPtr(dimOverall), SWIGTYPE_p_double.getCPtr(dimX), SWIGTYPE_p_double.getCPtr(dimY), SWIGTYPE_p_double.getCPtr(dimZ), Vector3D.getCPtr(dimCenter), Vector3DArray.getCPtr(newPts));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
