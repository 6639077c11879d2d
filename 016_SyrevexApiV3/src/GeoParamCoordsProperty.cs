/*
 * Wraps a native geo-parameter coordinates property object behind a managed class and forwards
 * each operation to it through P/Invoke calls. Every constructor first obtains a native pointer,
 * either directly or through a static helper that builds a temporary native string for the name.
 * It then hands that pointer to the main pointer constructor. Dispose releases the native object
 * only when this wrapper owns it. After each native call, a pending native error is rethrown as a
 * managed exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class GeoParamCoordsProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object as this derived type, kept apart from the upcast pointer the base
  /// class holds; HandleRef keeps this wrapper alive for the length of each native call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its own type, while this class keeps the original;
  /// cMemoryOwn decides whether Dispose will delete the native object.
  /// </summary>
  public GeoParamCoordsProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.GeoParamCoordsProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GeoParamCoordsProperty obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
    // call throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~GeoParamCoordsProperty() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the delete call, so a second Dispose, or the finalizer after
        // a manual Dispose, cannot delete the same native object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_GeoParamCoordsProperty(swigCPtr);
        }
        // Zeroing the handle turns any later Dispose into a no-op at this level, while
        // base.Dispose still runs each time.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public GeoParamCoordsProperty() : this(csharpapiv3PINVOKE.new_GeoParamCoordsProperty__SWIG_0(), true) {
    // Native errors are recorded rather than thrown across the boundary, so the flag must be
    // checked right after the native call to surface them here.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoParamCoordsProperty(string name, bool readOnly) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    // A null or empty name leaves the freshly created native string in its default state.
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_GeoParamCoordsProperty__SWIG_1(nameString, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public GeoParamCoordsProperty(string name, bool readOnly) : this(SwigConstructGeoParamCoordsProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoParamCoordsProperty(string name) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_GeoParamCoordsProperty__SWIG_2(nameString);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public GeoParamCoordsProperty(string name) : this(SwigConstructGeoParamCoordsProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoParamCoordsProperty(string name, DataObject value, bool readOnly) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      // The value goes across as its native pointer, and readOnly is passed through unchanged.
      return csharpapiv3PINVOKE.new_GeoParamCoordsProperty__SWIG_3(nameString, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public GeoParamCoordsProperty(string name, DataObject value, bool readOnly) : this(SwigConstructGeoParamCoordsProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoParamCoordsProperty(string name, DataObject value) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_GeoParamCoordsProperty__SWIG_4(nameString, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public GeoParamCoordsProperty(string name, DataObject value) : this(SwigConstructGeoParamCoordsProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeoParamCoordsProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_GeoParamCoordsProperty__SWIG_5(nameString, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public GeoParamCoordsProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructGeoParamCoordsProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies from another wrapper's native object; a null argument is sent as a zero pointer through
  /// getCPtr.
  /// </summary>
  public GeoParamCoordsProperty(GeoParamCoordsProperty other) : this(csharpapiv3PINVOKE.new_GeoParamCoordsProperty__SWIG_6(GeoParamCoordsProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  override internal string typeString() {
    // The type string is read from the native object on each call rather than cached.
    string ret = csharpapiv3PINVOKE.GeoParamCoordsProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.GeoParamCoordsProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Native code performs the copy from the other property; any error it reports is rethrown on
    // the next line.
    csharpapiv3PINVOKE.GeoParamCoordsProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
