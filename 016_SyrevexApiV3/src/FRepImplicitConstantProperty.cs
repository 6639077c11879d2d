/*
 * Wraps a native FRepImplicitConstantProperty object so it can be used as an ObjectProperty from
 * managed code. Construction always goes through a native constructor entry whose returned pointer
 * reaches the base in upcast form and is stored unchanged here. Overloads that accept a name
 * marshal it through a short-lived native GeoString that is freed before the constructor finishes.
 * Each overload then checks for an exception left pending by native code. Disposal frees the
 * native object only if this instance owns it, clears the handle and forwards to
 * ObjectProperty.Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class FRepImplicitConstantProperty : ObjectProperty {
  /// <summary>
  /// Zero after Dispose; until then, every native call in this class is given this handle rather
  /// than the base's upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Used both by the public constructors below, which pass true, and by any caller wrapping a
  /// pointer it already has, where false leaves deletion to someone else.
  /// </summary>
  public FRepImplicitConstantProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FRepImplicitConstantProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);

  }

  public static HandleRef getCPtr(FRepImplicitConstantProperty obj) {
    // For obj null, this returns new HandleRef(null, IntPtr.Zero), which the copy constructor
    // relies on when given null.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FRepImplicitConstantProperty() {
    // The finalizer shares Dispose with explicit callers; after an explicit Dispose,
    // SuppressFinalize keeps this from running at all.
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle means the object was already released or never set, so only the base Dispose
      // remains to run.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared first so a second pass cannot issue another delete for the same native object.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FRepImplicitConstantProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed even on repeat calls, which costs nothing once it has already
      // been done.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// No name or value is passed here; the native default constructor decides the initial state.
  /// </summary>
  public FRepImplicitConstantProperty() : this(csharpapiv3PINVOKE.new_FRepImplicitConstantProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds the native name, calls the native constructor and returns its pointer for the this(...)
  /// chain. An empty string and null are treated the same: neither calls setWCharT.
  /// </summary>
  private static IntPtr SwigConstructFRepImplicitConstantProperty(string name, bool readOnly) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitConstantProperty__SWIG_1(geoName, readOnly);
    } finally {
      // The temporary GeoString is always freed here, even when the native constructor throws, so
      // it does not leak.
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitConstantProperty(string name, bool readOnly) : this(SwigConstructFRepImplicitConstantProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitConstantProperty(string name) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitConstantProperty__SWIG_2(geoName);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitConstantProperty(string name) : this(SwigConstructFRepImplicitConstantProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each helper differs only in which native entry it calls, from _SWIG_1 to _SWIG_5, matching its
  /// parameter list; value goes across as DataObject's native handle.
  /// </summary>
  private static IntPtr SwigConstructFRepImplicitConstantProperty(string name, DataObject value, bool readOnly) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitConstantProperty__SWIG_3(geoName, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitConstantProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFRepImplicitConstantProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitConstantProperty(string name, DataObject value) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitConstantProperty__SWIG_4(geoName, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitConstantProperty(string name, DataObject value) : this(SwigConstructFRepImplicitConstantProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitConstantProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitConstantProperty__SWIG_5(geoName, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  /// <summary>
  /// readOnly and notifyOnChange are passed through unchanged to the native constructor; this
  /// wrapper stores neither.
  /// </summary>
  public FRepImplicitConstantProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFRepImplicitConstantProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The new wrapper owns the copy, not other's object, so disposing one leaves the other valid.
  /// </summary>
  public FRepImplicitConstantProperty(FRepImplicitConstantProperty other) : this(csharpapiv3PINVOKE.new_FRepImplicitConstantProperty__SWIG_6(FRepImplicitConstantProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Must not be called after Dispose, since swigCPtr is then a zero handle passed straight to
    // native code.
    string ret = csharpapiv3PINVOKE.FRepImplicitConstantProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FRepImplicitConstantProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Copies state from other into the native object behind swigCPtr and throws if native code
    // left an exception pending.
    csharpapiv3PINVOKE.FRepImplicitConstantProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
