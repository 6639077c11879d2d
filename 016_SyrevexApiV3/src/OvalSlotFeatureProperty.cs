/*
 * Wraps a native oval slot feature property in a managed class that keeps its own handle to the
 * native object, while the base class gets an upcast handle. Each constructor either wraps an
 * existing pointer or creates a native object through the interop layer, and the wrapper owns any
 * object it creates. Constructors that take a name first build a temporary native string, pass it
 * to the native constructor and delete it afterwards. After every native call, a pending native
 * exception is rethrown as a managed one. Dispose deletes the native object only when this wrapper
 * owns it, then calls the base Dispose.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;

/**
 * An OvalSlotFeatureProperty is used to get and set OvalSlot information.
 */
public class OvalSlotFeatureProperty : ObjectProperty {
  /// <summary>
  /// Pointer typed for this class; the base class is given the upcast pointer, which may differ, so
  /// calls specific to this class must use this handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; every public constructor below
  /// passes true.
  /// </summary>
  public OvalSlotFeatureProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.OvalSlotFeatureProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(OvalSlotFeatureProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
    // managed code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose when the caller never did; Dispose suppresses finalization, so the object is not
  /// cleaned up twice.
  /// </summary>
  ~OvalSlotFeatureProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, clearing swigCMemOwn before the delete and zeroing the handle together make a
    // second Dispose skip the native delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_OvalSlotFeatureProperty(swigCPtr);
        }
        // The handle is zeroed even when the object is not owned, so this wrapper stops using a
        // pointer that someone else may free.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public OvalSlotFeatureProperty() : this(csharpapiv3PINVOKE.new_OvalSlotFeatureProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructOvalSlotFeatureProperty(string name, bool readOnly) {
    // Temporary native string for the name; a null or empty name leaves it as created.
    IntPtr tmp_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef name_h = new HandleRef(null, tmp_name);
    if(!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(name_h, name);
      
    // The finally block frees the temporary string whether the native constructor returns or
    // throws, so it never outlives this call.
    try {
      return csharpapiv3PINVOKE.new_OvalSlotFeatureProperty__SWIG_1(name_h, readOnly);
      }finally{
      csharpapiv3PINVOKE.delete_GeoString(name_h);
    }
  }

  public OvalSlotFeatureProperty(string name, bool readOnly) : this(SwigConstructOvalSlotFeatureProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructOvalSlotFeatureProperty(string name) {
    IntPtr tmp_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef name_h = new HandleRef(null, tmp_name);
    if(!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(name_h, name);
      
    try {
      return csharpapiv3PINVOKE.new_OvalSlotFeatureProperty__SWIG_2(name_h);
      }finally{
      csharpapiv3PINVOKE.delete_GeoString(name_h);
    }
  }

  public OvalSlotFeatureProperty(string name) : this(SwigConstructOvalSlotFeatureProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructOvalSlotFeatureProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmp_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef name_h = new HandleRef(null, tmp_name);
    if(!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(name_h, name);
      
    try {
      // The value is handed over as its native handle, and readOnly is passed through unchanged.
      return csharpapiv3PINVOKE.new_OvalSlotFeatureProperty__SWIG_3(name_h, DataObject.getCPtr(value), readOnly);
      }finally{
      csharpapiv3PINVOKE.delete_GeoString(name_h);
    }
  }

  public OvalSlotFeatureProperty(string name, DataObject value, bool readOnly) : this(SwigConstructOvalSlotFeatureProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructOvalSlotFeatureProperty(string name, DataObject value) {
    IntPtr tmp_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef name_h = new HandleRef(null, tmp_name);
    if(!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(name_h, name);
      
    try {
      return csharpapiv3PINVOKE.new_OvalSlotFeatureProperty__SWIG_4(name_h, DataObject.getCPtr(value));
      }finally{
      csharpapiv3PINVOKE.delete_GeoString(name_h);
    }
  }

  public OvalSlotFeatureProperty(string name, DataObject value) : this(SwigConstructOvalSlotFeatureProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructOvalSlotFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmp_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef name_h = new HandleRef(null, tmp_name);
    if(!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(name_h, name);
      
    try {
      // notifyOnChange is passed to the native constructor as given; this wrapper does not act on
      // it.
      return csharpapiv3PINVOKE.new_OvalSlotFeatureProperty__SWIG_5(name_h, DataObject.getCPtr(value), readOnly, notifyOnChange);
      }finally{
      csharpapiv3PINVOKE.delete_GeoString(name_h);
    }
  }

  public OvalSlotFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructOvalSlotFeatureProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor: the new wrapper owns a separate native object built from the handle of
  /// other.
  /// </summary>
  public OvalSlotFeatureProperty(OvalSlotFeatureProperty other) : this(csharpapiv3PINVOKE.new_OvalSlotFeatureProperty__SWIG_6(OvalSlotFeatureProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

/**
 * typeString - return C string identifier Used to set a property C++ type string (e.g.
 * "geoapi.features.Box")
 */
  internal override string typeString() {
    // Returns the native type identifier string, rethrowing any native error before returning.
    string ret = csharpapiv3PINVOKE.OvalSlotFeatureProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    // Asks the native object for its property type string, the same way typeString does.
    string ret = csharpapiv3PINVOKE.OvalSlotFeatureProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/**
 * setFrom - copy the setting of the property from Syrevex core (inside Syrevex runs
 * machine).
 */
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Copies the settings of other into this native object through its handle.
    csharpapiv3PINVOKE.OvalSlotFeatureProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
