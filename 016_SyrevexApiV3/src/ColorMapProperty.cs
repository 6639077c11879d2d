/*
 * Wraps a native color-map property behind a managed class whose base is ObjectProperty. Each
 * constructor that takes a name uses a static helper that copies the name into a temporary native
 * string, calls the matching native constructor and then deletes that string. The resulting
 * pointer reaches the private constructor with ownership set to true. After every native call, a
 * pending native exception is rethrown as a managed one. Dispose deletes the native object at most
 * once, and only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

public class ColorMapProperty : ObjectProperty {
  /// <summary>
  /// Native pointer for this type; it is reset to zero on Dispose, so a zero handle marks a
  /// released wrapper.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer while this class keeps the raw one, and cMemoryOwn
  /// decides whether Dispose deletes the native object.
  /// </summary>
  public ColorMapProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ColorMapProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ColorMapProperty obj) {
    // A null wrapper maps to a zero handle, so native calls are passed a null pointer rather than
    // failing here on a null reference.
    return obj == null ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ColorMapProperty() {
    // The finalizer goes through Dispose, which suppresses further finalization, so cleanup is not
    // repeated by the runtime.
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance serializes Dispose calls made on the same wrapper from different
    // threads.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the delete and the handle is zeroed afterwards, so a second
        // Dispose skips both steps.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ColorMapProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base Dispose runs even when this handle was already zero, letting the base release its
      // own copy of the pointer.
      base.Dispose();
    }
  }

  public ColorMapProperty() : this(csharpapiv3PINVOKE.new_ColorMapProperty__SWIG_0(), true) {
    // Native errors are recorded rather than thrown across the boundary, and this check turns them
    // into a managed exception.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructColorMapProperty(String name, Boolean readOnly) {
    IntPtr tmp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_h_0 = new HandleRef(null, tmp);
    
    // A null or empty name leaves the temporary native string as created, without setting any
    // characters.
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_h_0, name);
    } 
    // The finally block deletes the temporary string on both the success and the failure path, so
    // it never outlives this helper.
    try {
      return csharpapiv3PINVOKE.new_ColorMapProperty__SWIG_1(swig_h_0, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_h_0);
    }
  }

  public ColorMapProperty(String name, Boolean readOnly) : this(SwigConstructColorMapProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructColorMapProperty(String name) {
    IntPtr tmp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_h_0 = new HandleRef(null, tmp);
    
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_h_0, name);
    } 
    try {
      return csharpapiv3PINVOKE.new_ColorMapProperty__SWIG_2(swig_h_0);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_h_0);
    }
  }

  public ColorMapProperty(String name) : this(SwigConstructColorMapProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructColorMapProperty(String name, DataObject value, Boolean readOnly) {
    IntPtr tmp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_h_0 = new HandleRef(null, tmp);
    
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_h_0, name);
    } 
    try {
      // This variant passes the data object's native pointer along with the name and the read-only
      // flag.
      return csharpapiv3PINVOKE.new_ColorMapProperty__SWIG_3(swig_h_0, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_h_0);
    }
  }

  public ColorMapProperty(String name, DataObject value, Boolean readOnly) : this(SwigConstructColorMapProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructColorMapProperty(String name, DataObject value) {
    IntPtr tmp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_h_0 = new HandleRef(null, tmp);
    
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_h_0, name);
    } 
    try {
      return csharpapiv3PINVOKE.new_ColorMapProperty__SWIG_4(swig_h_0, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_h_0);
    }
  }

  public ColorMapProperty(String name, DataObject value) : this(SwigConstructColorMapProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructColorMapProperty(String name, DataObject value, Boolean readOnly, Boolean notifyOnChange) {
    IntPtr tmp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_h_0 = new HandleRef(null, tmp);
    
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_h_0, name);
    } 
    try {
      return csharpapiv3PINVOKE.new_ColorMapProperty__SWIG_5(swig_h_0, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_h_0);
    }
  }

  public ColorMapProperty(String name, DataObject value, Boolean readOnly, Boolean notifyOnChange) : this(SwigConstructColorMapProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Because getCPtr maps a null argument to a zero handle, a null other reaches the native copy
  /// constructor as a null pointer.
  /// </summary>
  public ColorMapProperty(ColorMapProperty other) : this(csharpapiv3PINVOKE.new_ColorMapProperty__SWIG_6(ColorMapProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override String typeString() {
    // The native call's result is held until the pending-exception check has passed, so a failed
    // call throws instead of returning a value.
    String ret = csharpapiv3PINVOKE.ColorMapProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override String propertyTypeString() {
    String ret = csharpapiv3PINVOKE.ColorMapProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Assigns this property's state from another property in native code, then rethrows any native
    // error.
    csharpapiv3PINVOKE.ColorMapProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
