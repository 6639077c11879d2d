/*
 * Wraps a native surface-property object in a managed class. Each constructor builds the native
 * object through a P/Invoke call, passes the upcast pointer to the base class and keeps its own
 * typed handle, then rethrows any exception the native side queued. Names are first copied into
 * temporary native strings, which are freed once construction returns. Dispose deletes the native
 * object only when this wrapper owns it, and the finalizer also routes through Dispose.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class NurbSurfaceProperty : ObjectProperty {
  /// <summary>
  /// Typed pointer used for every native call on this class; it is reset to zero on Dispose, so
  /// later calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, Dispose deletes the native object; when false, something else must
  /// free it.
  /// </summary>
  public NurbSurfaceProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.NurbSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native calls receive a null pointer instead of the
  /// wrapper throwing NullReferenceException.
  /// </summary>
  public new static HandleRef getCPtr(NurbSurfaceProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NurbSurfaceProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serializes concurrent Dispose calls. Clearing swigCMemOwn before the delete and
    // zeroing the handle make a second call skip the native delete, while SuppressFinalize stops
    // the finalizer from disposing again.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_NurbSurfaceProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Null and "" both leave the native string empty because the set call is skipped. The caller
  /// owns the result and must release it with delete_GeoString.
  /// </summary>
  private static HandleRef newGeoString(string value) {
    HandleRef str = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(value)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(str, value);
    }
    return str;
  }

  /// <summary>
  /// The name must exist before the native constructor runs, and this has to happen inside the
  /// this(...) initializer, so a static helper does it. The finally block frees the temporary
  /// string even when the native call fails.
  /// </summary>
  private static IntPtr SwigConstructNurbSurfaceProperty(string name, bool readOnly) {
    HandleRef tmpname = newGeoString(name);
    try {
      return csharpapiv3PINVOKE.new_NurbSurfaceProperty__SWIG_1(tmpname, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpname);
    }
  }

  private static IntPtr SwigConstructNurbSurfaceProperty(string name) {
    HandleRef tmpname = newGeoString(name);
    try {
      return csharpapiv3PINVOKE.new_NurbSurfaceProperty__SWIG_2(tmpname);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpname);
    }
  }

  /// <summary>
  /// DataObject.getCPtr turns a null value into a zero pointer rather than throwing.
  /// </summary>
  private static IntPtr SwigConstructNurbSurfaceProperty(string name, DataObject value, bool readOnly) {
    HandleRef tmpname = newGeoString(name);
    try {
      return csharpapiv3PINVOKE.new_NurbSurfaceProperty__SWIG_3(tmpname, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpname);
    }
  }

  private static IntPtr SwigConstructNurbSurfaceProperty(string name, DataObject value) {
    HandleRef tmpname = newGeoString(name);
    try {
      return csharpapiv3PINVOKE.new_NurbSurfaceProperty__SWIG_4(tmpname, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpname);
    }
  }

  private static IntPtr SwigConstructNurbSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    HandleRef tmpname = newGeoString(name);
    try {
      return csharpapiv3PINVOKE.new_NurbSurfaceProperty__SWIG_5(tmpname, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpname);
    }
  }

  /// <summary>
  /// Native errors are queued rather than thrown. The check runs after the base constructor has
  /// already taken the pointer, so a failed build can still leave a wrapper to finalize.
  /// </summary>
  public NurbSurfaceProperty() : this(csharpapiv3PINVOKE.new_NurbSurfaceProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbSurfaceProperty(string name, bool readOnly) : this(SwigConstructNurbSurfaceProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbSurfaceProperty(string name) : this(SwigConstructNurbSurfaceProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructNurbSurfaceProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbSurfaceProperty(string name, DataObject value) : this(SwigConstructNurbSurfaceProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructNurbSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies through the native copy constructor; a null other is passed as a zero pointer.
  /// </summary>
  public NurbSurfaceProperty(NurbSurfaceProperty other) : this(csharpapiv3PINVOKE.new_NurbSurfaceProperty__SWIG_6(NurbSurfaceProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The pending-exception check runs before the result is returned, so a native failure never
  /// comes back as an ordinary string.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.NurbSurfaceProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.NurbSurfaceProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Assigns from another property on the native side; errors surface through the same
  /// pending-exception check.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.NurbSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
