/*
 * Wraps a native curve-set property object in a managed class derived from ObjectProperty. Each
 * constructor obtains a native pointer, either directly or through a private helper that builds a
 * temporary native string from the name, passes it to a native constructor and deletes it in a
 * finally block. The pointer is upcast for the base and kept raw here. After each native call, a
 * pending native exception is rethrown as a managed one. Dispose deletes the native object only
 * while this wrapper owns it, then lets the base release its own handle.
 */
using System;
using System.Runtime.InteropServices;
using Syrevex.Api.V3;

namespace Syrevex.Api.V3 {

public class GeoCurveSetProperty : ObjectProperty {
  /// <summary>
  /// Raw pointer to the native object as this type, separate from the upcast pointer the base
  /// holds; Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by GeoCurveSetProperty_SWIGUpcast, so the base and
  /// this class can hold different addresses for the same native object.
  /// </summary>
  public GeoCurveSetProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.GeoCurveSetProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GeoCurveSetProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
    // managed side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeoCurveSetProperty() {
    // The finalizer frees native memory if Dispose was never called.
    Dispose();
  }

  public override void Dispose() {
    // Under the lock, a second Dispose sees the zeroed handle and skips deletion, so the native
    // object is deleted at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so a repeated Dispose cannot delete the
          // same object again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_GeoCurveSetProperty(swigCPtr);
        }
        // The handle is zeroed even when the object is not owned, so later calls pass a null
        // pointer rather than a released one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base runs last, after this wrapper is cleared, and releases its own upcast handle.
      base.Dispose();
    }
  }

  public GeoCurveSetProperty() : this(csharpapiv3PINVOKE.new_GeoCurveSetProperty__SWIG_0(), true) {
    // A native error is held as a pending exception during the call, and this check rethrows it
    // once construction returns.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoCurveSetProperty(string name, bool readOnly) {
    // A temporary native string carries the name; a null or empty name leaves it exactly as
    // new_GeoString__SWIG_0 created it.
    IntPtr ttObj = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef t = new HandleRef(null, ttObj);
    if (! String.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(t, name);
    try {
      // The finally block deletes the temporary string on both the return and the exception paths,
      // so it never leaks.
      return csharpapiv3PINVOKE.new_GeoCurveSetProperty__SWIG_1(t, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(t);
    }
  }

  /// <summary>
  /// Passing true gives this wrapper ownership, so disposing it deletes the native object.
  /// </summary>
  public GeoCurveSetProperty(string name, bool readOnly) : this(SwigConstructGeoCurveSetProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoCurveSetProperty(string name) {
    IntPtr ttObj = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef t = new HandleRef(null, ttObj);
    if (! String.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(t, name);
    try {
      return csharpapiv3PINVOKE.new_GeoCurveSetProperty__SWIG_2(t);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(t);
    }
  }

  public GeoCurveSetProperty(string name) : this(SwigConstructGeoCurveSetProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoCurveSetProperty(string name, DataObject value, bool readOnly) {
    IntPtr ttObj = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef t = new HandleRef(null, ttObj);
    if (! String.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(t, name);
    try {
      // DataObject.getCPtr turns a null value into a zero pointer rather than throwing.
      return csharpapiv3PINVOKE.new_GeoCurveSetProperty__SWIG_3(t, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(t);
    }
  }

  public GeoCurveSetProperty(string name, DataObject value, bool readOnly) : this(SwigConstructGeoCurveSetProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoCurveSetProperty(string name, DataObject value) {
    IntPtr ttObj = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef t = new HandleRef(null, ttObj);
    if (! String.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(t, name);
    try {
      return csharpapiv3PINVOKE.new_GeoCurveSetProperty__SWIG_4(t, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(t);
    }
  }

  public GeoCurveSetProperty(string name, DataObject value) : this(SwigConstructGeoCurveSetProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoCurveSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr ttObj = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef t = new HandleRef(null, ttObj);
    if (! String.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(t, name);
    try {
      return csharpapiv3PINVOKE.new_GeoCurveSetProperty__SWIG_5(t, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(t);
    }
  }

  public GeoCurveSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructGeoCurveSetProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies other natively; a null other is passed as a zero pointer.
  /// </summary>
  public GeoCurveSetProperty(GeoCurveSetProperty other) : this(csharpapiv3PINVOKE.new_GeoCurveSetProperty__SWIG_6(GeoCurveSetProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.GeoCurveSetProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.GeoCurveSetProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hands other's raw pointer to the native setFrom, then rethrows any pending native error.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.GeoCurveSetProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
