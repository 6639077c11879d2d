/*
 * Gives managed code a handle on the native MeshRadialDimVVV object, a MeshDimBase subtype,
 * forwarding the point, line and plane setters, validation and Calc to same-named
 * csharpapiv3PINVOKE functions. After every native call the wrapper checks for a pending native
 * exception and throws it, so callers see either the native bool or an exception. Ownership of the
 * native object is fixed at construction and released once, in Dispose.
 */
namespace Syrevex.Api.V3 {

public class MeshRadialDimVVV : MeshDimBase {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// swigCPtr holds the pointer exactly as passed, while the base class is built from the
  /// MeshRadialDimVVV_SWIGUpcast result of that same pointer.
  /// </summary>
  public MeshRadialDimVVV(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshRadialDimVVV_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(MeshRadialDimVVV obj) {
    // Returning a zero handle for null lets callers pass a missing object through to native code
    // as a null pointer.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshRadialDimVVV() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps an explicit Dispose and the finalizer from both acting on the same handle.
    // swigCMemOwn is set to false before the delete, so only the first owning call frees the
    // native object.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MeshRadialDimVVV(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // The base Dispose runs after this class has released its own handle, letting the base clean
      // up its own reference.
      base.Dispose();
    }
  }

  /// <summary>
  /// The parameterless form creates a fresh native object and takes ownership of it, since it
  /// passes true as cMemoryOwn.
  /// </summary>
  public MeshRadialDimVVV() : this(csharpapiv3PINVOKE.new_MeshRadialDimVVV(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool SetPointData(Vector3DArray pickedPts) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimVVV_SetPointData(swigCPtr, Vector3DArray.getCPtr(pickedPts));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetLineData(Vector3DArray pickedLines) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimVVV_SetLineData(swigCPtr, Vector3DArray.getCPtr(pickedLines));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool SetPlaneData(Vector3DArray pickedPlanes) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimVVV_SetPlaneData(swigCPtr, Vector3DArray.getCPtr(pickedPlanes));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool ValidateData() {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimVVV_ValidateData(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The four SWIGTYPE_p_double arguments, dimCenter and newPts are all passed by handle. Whatever
  /// the native side writes through them is visible to the caller after the call returns.
  /// </summary>
  public override bool Calc(SWIGTYPE_p_double dimOverall, SWIGTYPE_p_double dimX, SWIGTYPE_p_double dimY, SWIGTYPE_p_double dimZ, Vector3D dimCenter, Vector3DArray newPts) {
    bool ret = csharpapiv3PINVOKE.MeshRadialDimVVV_Calc(swigCPtr, SWIGTYPE_p_double.getCPtr(dimOverall), SWIGTYPE_p_double.getCPtr(dimX), SWIGTYPE_p_double.getCPtr(dimY), SWIGTYPE_p_double.getCPtr(dimZ), Vector3D.getCPtr(dimCenter), Vector3DArray.getCPtr(newPts));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
