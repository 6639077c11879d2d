/*
 * Wraps a native iterator over a SWIGTYPE_p_RealPArray and passes its native handle to the interop
 * calls in csharpapiv3PINVOKE. Each constructor and helper checks for an exception left pending by
 * the native side and rethrows it. Dispose frees the native object only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;

public class Vector3DRealPArrayIter : Vector3DIter {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the duration of each native call that receives the
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;

  public Vector3DRealPArrayIter(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.Vector3DRealPArrayIter_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Vector3DRealPArrayIter obj) {
    // A null wrapper maps to a zero handle, so the native call receives a null pointer instead of
    // this method throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vector3DRealPArrayIter() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership before the delete keeps a later Dispose, such as the finaliser's,
          // from deleting the object again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_Vector3DRealPArrayIter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base part, built from the upcast pointer, is released after this class's own handle.
      base.Dispose();
    }
  }

  public Vector3DRealPArrayIter(SWIGTYPE_p_RealPArray arr) : this(csharpapiv3PINVOKE.new_Vector3DRealPArrayIter__SWIG_0(SWIGTYPE_p_RealPArray.getCPtr(arr)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public Vector3DRealPArrayIter() : this(csharpapiv3PINVOKE.new_Vector3DRealPArrayIter__SWIG_1(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private int length() {
    int ret = csharpapiv3PINVOKE.Vector3DRealPArrayIter_length(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private bool nextItem() {
    bool ret = csharpapiv3PINVOKE.Vector3DRealPArrayIter_nextItem(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Vector3D currentItem() {
    // The returned Vector3D owns its native object, so disposing it frees that object.
    Vector3D ret = new Vector3D(csharpapiv3PINVOKE.Vector3DRealPArrayIter_currentItem(swigCPtr), true);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reset() {
    csharpapiv3PINVOKE.Vector3DRealPArrayIter_reset(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}
}
