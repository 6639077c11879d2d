/*
 * Wraps a native iterator over a map from strings to property pointers, exposing cursor calls
 * (first, next, isDone, curItem, key) through P/Invoke. After each native call, a pending native
 * exception is rethrown as a managed one. The native iterator is deleted only if this wrapper owns
 * it, at most once, by Dispose or the finalizer.
 */
namespace Syrevex.Api.V3 {
  using System;
  using System.Runtime.InteropServices;
  public class PropertyMapIter : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native iterator; otherwise it only drops the pointer.
  /// </summary>
  public bool swigCMemOwn;

  public PropertyMapIter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(PropertyMapIter obj) {
    // A null wrapper gives a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PropertyMapIter() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deleting so a repeated Dispose cannot delete twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_PropertyMapIter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Passes true, so this wrapper owns and later deletes the new native iterator.
  /// </summary>
  public PropertyMapIter(SWIGTYPE_p_std__mapT_GeoString_IPtrT_IGeoProperty_t_GeoStringLess_t map) : this(csharpapiv3PINVOKE.new_PropertyMapIter(SWIGTYPE_p_std__mapT_GeoString_IPtrT_IGeoProperty_t_GeoStringLess_t.getCPtr(map)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void first() {
    csharpapiv3PINVOKE.PropertyMapIter_first(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void next() {
    csharpapiv3PINVOKE.PropertyMapIter_next(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool isDone() {
    bool ret = csharpapiv3PINVOKE.PropertyMapIter_isDone(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SWIGTYPE_p_IGeoProperty curItem() {
    IntPtr cPtr = csharpapiv3PINVOKE.PropertyMapIter_curItem(swigCPtr);
    // The returned wrapper does not own the property, so disposing it leaves the map's value
    // alone; a zero pointer gives null.
    SWIGTYPE_p_IGeoProperty ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_IGeoProperty(cPtr, false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string key() {
    HandleRef pThis = new HandleRef(null, csharpapiv3PINVOKE.PropertyMapIter_key(swigCPtr));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    // The native string is read as UTF-16 via its UCS-2 buffer; a null result becomes an empty
    // string.
    string ret = Marshal.PtrToStringUni(csharpapiv3PINVOKE.GeoString_ucs2(pThis));
    return (ret == null) ? "" : ret;
  }

}

}
