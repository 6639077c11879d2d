/*
 * Wraps a native error-severity object that is built from a managed Value and read back through
 * value(). Disposal deletes the native object at most once, and only while this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using Syrevex.Api.V3;

namespace Syrevex.Api.V3 {

public class GeoErrorSeverity : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; the field is public, so code outside the class
  /// can change who releases it.
  /// </summary>
  public bool swigCMemOwn;

  public GeoErrorSeverity(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GeoErrorSeverity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeoErrorSeverity() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_GeoErrorSeverity(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The enum crosses to native code as its integer, so Error is passed as 1.
  /// </summary>
  public GeoErrorSeverity(GeoErrorSeverity.Value v) : this(csharpapiv3PINVOKE.new_GeoErrorSeverity((int)v), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public GeoErrorSeverity.Value value() {
    int ret = csharpapiv3PINVOKE.GeoErrorSeverity_value(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    // The cast does no range check, so a native integer outside 0 to 4 becomes an unnamed Value.
    return (GeoErrorSeverity.Value)ret;
  }

  /// <summary>
  /// These numbers cross the boundary as plain integers, so Info is 3 and comes after
  /// InternalError.
  /// </summary>
  public enum Value {
    Warning = 0,
    Error = 1,
    InternalError = 2,
    Info = 3,
    UnhandledError = 4
  }
}

}
