/*
 * Wraps a native validate-info property behind a managed class derived from ObjectProperty,
 * holding its native pointer in a HandleRef. Each constructor gets a pointer from a native
 * factory, hands the upcast pointer to the base and keeps the original here. Overloads that take a
 * name first build a temporary native GeoString, copy the name into it, create the object, then
 * delete the string. After every native call a pending native error is rethrown as a managed
 * exception. Dispose frees native memory only when this wrapper owns it, then clears the pointer
 * and chains to the base.
 */
using System;

namespace Syrevex.Api.V3 {

public class ValidateInfoProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object as this exact type, while the base keeps the upcast pointer;
  /// HandleRef keeps this wrapper from being collected during a native call.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, Dispose deletes the native object; when false, the wrapper only
  /// borrows it and leaves freeing to its owner.
  /// </summary>
  public ValidateInfoProperty(System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ValidateInfoProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
  /// failing here.
  /// </summary>
  public static System.Runtime.InteropServices.HandleRef getCPtr(ValidateInfoProperty obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only for wrappers never disposed, since Dispose suppresses finalization.
  /// </summary>
  ~ValidateInfoProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock stops two threads calling Dispose at once from both reaching the delete.
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before deleting, so a repeated call cannot delete the
          // same object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ValidateInfoProperty(swigCPtr);
        }
        // With a zero handle, later Dispose calls skip the delete, and any method called
        // afterwards passes a null pointer to native code.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      // The base clears its own upcast pointer, so both references are released by this one call.
      base.Dispose();
    }
  }

  public ValidateInfoProperty() : this(csharpapiv3PINVOKE.new_ValidateInfoProperty__SWIG_0(), true) {
    // Native failures are queued rather than thrown across the boundary, so each call checks and
    // rethrows them here.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public ValidateInfoProperty(string name, bool readOnly) : this(SwigConstructValidateInfoProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  /// <summary>
  /// The temporary string is deleted in the finally block whether or not creation succeeds, so it
  /// lives only for the duration of the native constructor call.
  /// </summary>
  private static IntPtr SwigConstructValidateInfoProperty(string name, bool readOnly) {
    IntPtr tmpString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef tmpNameGeoStr = new System.Runtime.InteropServices.HandleRef(null, tmpString);
    try {
      // A null or empty name skips the copy and leaves the GeoString as created; for example, name
      // "" makes no set call at all.
      if ((name != null) && (name != string.Empty)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpNameGeoStr, name);
      return csharpapiv3PINVOKE.new_ValidateInfoProperty__SWIG_1(tmpNameGeoStr, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpNameGeoStr);
    }
  }

  /// <summary>
  /// Same as the overload above but without the readOnly argument, leaving that setting to the
  /// native default.
  /// </summary>
  public ValidateInfoProperty(string name) : this(SwigConstructValidateInfoProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructValidateInfoProperty(string name) {
    IntPtr tmpString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef tmpNameGeoStr = new System.Runtime.InteropServices.HandleRef(null, tmpString);
    try {
      if ((name != null) && (name != string.Empty)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpNameGeoStr, name);
      return csharpapiv3PINVOKE.new_ValidateInfoProperty__SWIG_2(tmpNameGeoStr);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpNameGeoStr);
    }
  }

  /// <summary>
  /// Adds an initial value, passed to native code as the DataObject's pointer.
  /// </summary>
  public ValidateInfoProperty(string name, DataObject value, bool readOnly) : this(SwigConstructValidateInfoProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructValidateInfoProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmpString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef tmpNameGeoStr = new System.Runtime.InteropServices.HandleRef(null, tmpString);
    try {
      if ((name != null) && (name != string.Empty)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpNameGeoStr, name);
      return csharpapiv3PINVOKE.new_ValidateInfoProperty__SWIG_3(tmpNameGeoStr, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpNameGeoStr);
    }
  }

  /// <summary>
  /// Value without readOnly, leaving that setting to the native default.
  /// </summary>
  public ValidateInfoProperty(string name, DataObject value) : this(SwigConstructValidateInfoProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructValidateInfoProperty(string name, DataObject value) {
    IntPtr tmpString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef tmpNameGeoStr = new System.Runtime.InteropServices.HandleRef(null, tmpString);
    try {
      if ((name != null) && (name != string.Empty)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpNameGeoStr, name);
      return csharpapiv3PINVOKE.new_ValidateInfoProperty__SWIG_4(tmpNameGeoStr, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpNameGeoStr);
    }
  }

  /// <summary>
  /// The fullest overload, which also passes notifyOnChange to native code.
  /// </summary>
  public ValidateInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructValidateInfoProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
  private static IntPtr SwigConstructValidateInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmpString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef tmpNameGeoStr = new System.Runtime.InteropServices.HandleRef(null, tmpString);
    try {
      if ((name != null) && (name != string.Empty)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpNameGeoStr, name);
      return csharpapiv3PINVOKE.new_ValidateInfoProperty__SWIG_5(tmpNameGeoStr, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpNameGeoStr);
    }
  }

  /// <summary>
  /// Builds a new native object from the other wrapper's pointer; this wrapper owns the result,
  /// independent of the other's lifetime.
  /// </summary>
  public ValidateInfoProperty(ValidateInfoProperty other) : this(csharpapiv3PINVOKE.new_ValidateInfoProperty__SWIG_6(ValidateInfoProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both type strings come from the native object, so they report its actual native type.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.ValidateInfoProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.ValidateInfoProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from another property given by its native pointer, then rethrows any pending
  /// native error.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.ValidateInfoProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
