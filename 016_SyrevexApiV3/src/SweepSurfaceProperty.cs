/*
 * Wraps a native sweep surface property behind a managed class, keeping the native pointer in a
 * HandleRef and forwarding every call through the csharpapiv3PINVOKE interop layer. Constructors
 * either adopt an existing pointer or create a new native object. The string-taking constructors
 * first build a temporary native GeoString holding the name, pass it to the native constructor,
 * and then delete it. After each native call, any pending native error is rethrown as a managed
 * exception. Dispose deletes the native object only when this wrapper owns it, then chains to the
 * base class.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;

public class SweepSurfaceProperty : ObjectProperty {
  /// <summary>
  /// Pointer typed for this class; the base class is handed the upcast pointer instead, so the two
  /// are kept separately.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the upcast call, while this class stores the
  /// original; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  public SweepSurfaceProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.SweepSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(SweepSurfaceProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer rather than
    // this method throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SweepSurfaceProperty() {
    // Reached only if Dispose was never called explicitly, since Dispose suppresses finalization.
    Dispose();
  }

  public override void Dispose() {
    // Serializes concurrent Dispose calls on the same instance.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // The flag is cleared before the delete so that a repeated Dispose cannot delete twice; a
        // non-owning wrapper only forgets its pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_SweepSurfaceProperty(swigCPtr);
        }
        // A zero handle makes later Dispose calls skip this block entirely.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public SweepSurfaceProperty() : this(csharpapiv3PINVOKE.new_SweepSurfaceProperty__SWIG_0(), true) {
    // Native failures are recorded as pending instead of crossing the boundary, so they are
    // checked and thrown here once construction returns.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public SweepSurfaceProperty(string name, bool readOnly) : this(SwigConstructSweepSurfaceProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructSweepSurfaceProperty(string name, bool readOnly) {
    // Temporary native string carrying the name; no managed wrapper owns it, so the finally block
    // must free it.
    IntPtr _ret = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef _ret_str = new HandleRef(null, _ret);
    try {
      // A null or empty name leaves the freshly created string untouched instead of writing it.
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_ret_str, name);
      return csharpapiv3PINVOKE.new_SweepSurfaceProperty__SWIG_1(_ret_str, readOnly);
    }
    finally {
      // Runs even when the native constructor fails, so the temporary string is freed on every
      // path.
      csharpapiv3PINVOKE.delete_GeoString(_ret_str);
    }
  }

  public SweepSurfaceProperty(string name) : this(SwigConstructSweepSurfaceProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructSweepSurfaceProperty(string name) {
    IntPtr _ret = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef _ret_str = new HandleRef(null, _ret);
    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_ret_str, name);
      return csharpapiv3PINVOKE.new_SweepSurfaceProperty__SWIG_2(_ret_str);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(_ret_str);
    }
  }

  public SweepSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructSweepSurfaceProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructSweepSurfaceProperty(string name, DataObject value, bool readOnly) {
    IntPtr _ret = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef _ret_str = new HandleRef(null, _ret);
    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_ret_str, name);
      // The value travels as its native handle together with the read-only flag.
      return csharpapiv3PINVOKE.new_SweepSurfaceProperty__SWIG_3(_ret_str, DataObject.getCPtr(value), readOnly);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(_ret_str);
    }
  }

  public SweepSurfaceProperty(string name, DataObject value) : this(SwigConstructSweepSurfaceProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructSweepSurfaceProperty(string name, DataObject value) {
    IntPtr _ret = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef _ret_str = new HandleRef(null, _ret);
    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_ret_str, name);
      return csharpapiv3PINVOKE.new_SweepSurfaceProperty__SWIG_4(_ret_str, DataObject.getCPtr(value));
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(_ret_str);
    }
  }

  public SweepSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructSweepSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructSweepSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr _ret = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef _ret_str = new HandleRef(null, _ret);
    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_ret_str, name);
      // Same pattern as the other overloads, with the change-notification flag passed through as
      // well.
      return csharpapiv3PINVOKE.new_SweepSurfaceProperty__SWIG_5(_ret_str, DataObject.getCPtr(value), readOnly, notifyOnChange);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(_ret_str);
    }
  }

  /// <summary>
  /// Builds a new native object from other's handle and owns it; a null other passes a zero handle.
  /// </summary>
  public SweepSurfaceProperty(SweepSurfaceProperty other) : this(csharpapiv3PINVOKE.new_SweepSurfaceProperty__SWIG_6(SweepSurfaceProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.SweepSurfaceProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.SweepSurfaceProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes other's native handle, then surfaces any native error as a managed exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.SweepSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}
}
