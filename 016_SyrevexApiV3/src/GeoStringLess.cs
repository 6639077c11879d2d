/*
 * Wraps a native object held by pointer and deletes it through the P/Invoke layer only when this
 * wrapper owns it; Dispose and the finalizer share that path.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;

public class GeoStringLess : IDisposable {
  private HandleRef swigCPtr;
  public bool swigCMemOwn;

  public GeoStringLess(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GeoStringLess obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeoStringLess() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_GeoStringLess(swigCPtr);
        }
        // Zeroing the handle makes any later Dispose a no-op, so deletion happens at most once.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public GeoStringLess() : this(csharpapiv3PINVOKE.new_GeoStringLess(), true) {
    // A pending exception from the native constructor is thrown here, so construction fails.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
