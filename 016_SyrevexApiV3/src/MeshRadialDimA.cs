/*
 * Wraps a native radial-dimension object so managed code can hand it picked points, lines and
 * planes, validate them and run Calc. Each method passes swigCPtr to the matching
 * csharpapiv3PINVOKE entry point, then rethrows any exception the native side left pending. A
 * native failure therefore reaches the caller as a managed exception rather than only as a false
 * result. Dispose, called directly or from the finalizer, frees the native object when this
 * wrapper owns it.
 */
namespace Syrevex.Api.V3 {

public class MeshRadialDimA : MeshDimBase {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer returned by MeshRadialDimA_SWIGUpcast, while swigCPtr keeps
  /// the pointer exactly as passed. cMemoryOwn decides whether Dispose later deletes the native
  /// object.
  /// </summary>
  public MeshRadialDimA(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshRadialDimA_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(MeshRadialDimA obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of this
    // method throwing.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshRadialDimA() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // The ownership flag is cleared before the delete call, so a later Dispose from the
        // finalizer cannot delete the same native object twice. The handle is zeroed in every
        // case, so a non-owning wrapper simply drops its reference.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MeshRadialDimA(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MeshRadialDimA() : this(csharpapiv3PINVOKE.new_MeshRadialDimA(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool SetPointData(Vector3DArray pickedPts) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimA_SetPointData(swigCPtr, Vector3DArray.getCPtr(pickedPts));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetLineData(Vector3DArray pickedLines) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimA_SetLineData(swigCPtr, Vector3DArray.getCPtr(pickedLines));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetPlaneData(Vector3DArray pickedPlanes) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimA_SetPlaneData(swigCPtr, Vector3DArray.getCPtr(pickedPlanes));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool ValidateData() {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimA_ValidateData(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each argument goes across as a native handle, so a null argument reaches native code as a null
  /// pointer. The bool is returned only after the pending-exception check has passed.
  /// </summary>
  public override bool Calc(SWIGTYPE_p_double dimOverall, SWIGTYPE_p_double dimX, SWIGTYPE_p_double dimY, SWIGTYPE_p_double dimZ, Vector3D dimCenter, Vector3DArray newPts) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimA_Calc(swigCPtr, SWIGTYPE_p_double.getCPtr(dimOverall), SWIGTYPE_p_double.getCPtr(dimX), SWIGTYPE_p_double.getCPtr(dimY), SWIGTYPE_p_double.getCPtr(dimZ), Vector3D.getCPtr(dimCenter), Vector3DArray.getCPtr(newPts));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
