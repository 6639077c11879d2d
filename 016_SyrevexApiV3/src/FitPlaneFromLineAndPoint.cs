using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

/// <summary>
/// Fits a plane containing a line and a point.
/// </summary>
public class FitPlaneFromLineAndPoint : FeatureFitter {
  private HandleRef swigCPtr;

  /// <summary>
  /// Same layout as the other fitters: the upcast pointer goes to the base class, the raw pointer
  /// stays here.
  /// </summary>
  public FitPlaneFromLineAndPoint(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FitPlaneFromLineAndPoint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(FitPlaneFromLineAndPoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs the same Dispose path, so the owner flag guards against a double delete.
  /// </summary>
  ~FitPlaneFromLineAndPoint() {
    Dispose();
  }

  /// <summary>
  ///  Release the underlying shared pointer.
  /// </summary>
  public override void Dispose() {
    // The lock serialises Dispose against the finalizer so the native delete runs at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The owner flag is cleared before deleting, so a second call skips the delete.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FitPlaneFromLineAndPoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  ///  Default constructor.
  /// </summary>
  public FitPlaneFromLineAndPoint() : this(csharpapiv3PINVOKE.new_FitPlaneFromLineAndPoint(), true) {
    // Native constructor errors are raised here instead of leaving a half-built wrapper.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  ///  The class ID.
  /// </summary>
  public static SWIGTYPE_p_GeoID clsID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.FitPlaneFromLineAndPoint_clsID(), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  ///  Virtual method to return the class ID.  Equals clsID method.
  /// </summary>
  public override SWIGTYPE_p_GeoID getClassID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.FitPlaneFromLineAndPoint_getClassID(swigCPtr), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  ///  Performs task such as fit, e.g., in FeatureFitter.
  /// </summary>
  public override void run() {
    // This class declares no input properties, so inputs must be set through the base indexer
    // before running.
    csharpapiv3PINVOKE.FitPlaneFromLineAndPoint_run(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
