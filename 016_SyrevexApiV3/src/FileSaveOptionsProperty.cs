/*
 * Wraps a native file-save-options property object in a managed class whose members call through
 * to csharpapiv3PINVOKE. Each public constructor gets a native pointer and hands it, with
 * ownership, to the pointer constructor. For the name-taking overloads, a static helper first
 * builds a temporary native GeoString from the name. Instance members pass the stored handle to a
 * native function and then throw any exception left pending by that call. Dispose, whether called
 * directly or from the finalizer, calls delete_FileSaveOptionsProperty at most once and then
 * zeroes the handle.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class FileSaveOptionsProperty : ObjectProperty {
  /// <summary>
  /// Raw pointer to the native object as this class sees it. The base class receives the upcast
  /// pointer separately, so the two handles can differ. Dispose sets it back to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Every other constructor chains here with ownership true. With false, Dispose only drops the
  /// handle and does not call delete_FileSaveOptionsProperty.
  /// </summary>
  public FileSaveOptionsProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FileSaveOptionsProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(FileSaveOptionsProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
    // managed side throwing NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileSaveOptionsProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serialises the finalizer and explicit calls. The ownership flag is cleared before
    // the delete call, so a second Dispose skips the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FileSaveOptionsProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when the handle was already zero, so base.Dispose is reached on every call.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public FileSaveOptionsProperty() : this(csharpapiv3PINVOKE.new_FileSaveOptionsProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This helper runs before the chained constructor, so the native property exists before any
  /// managed field is set. A null or empty name skips setWCharT, and the GeoString is passed on
  /// exactly as new_GeoString__SWIG_0 returned it.
  /// </summary>
  private static IntPtr SwigConstructFileSaveOptionsProperty(string name, bool readOnly) {
    IntPtr tmp_swig_3 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp_swig_2 = new HandleRef(null, tmp_swig_3);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp_swig_2, name);
    }
    try {
      IntPtr retval=csharpapiv3PINVOKE.new_FileSaveOptionsProperty__SWIG_1(tmp_swig_2, readOnly);
      return retval;
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp_swig_2);
    }
  }

  public FileSaveOptionsProperty(string name, bool readOnly) : this(SwigConstructFileSaveOptionsProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFileSaveOptionsProperty(string name) {
    IntPtr tmp_swig_2 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp_swig_1 = new HandleRef(null, tmp_swig_2);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp_swig_1, name);
    }
    try {
      IntPtr retval=csharpapiv3PINVOKE.new_FileSaveOptionsProperty__SWIG_2(tmp_swig_1);
      return retval;
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp_swig_1);
    }
  }

  public FileSaveOptionsProperty(string name) : this(SwigConstructFileSaveOptionsProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The value reaches native code through DataObject.getCPtr, so a null value arrives there as a
  /// zero pointer.
  /// </summary>
  private static IntPtr SwigConstructFileSaveOptionsProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmp_swig_3 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp_swig_2 = new HandleRef(null, tmp_swig_3);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp_swig_2, name);
    }
    try {
      IntPtr retval=csharpapiv3PINVOKE.new_FileSaveOptionsProperty__SWIG_3(tmp_swig_2, DataObject.getCPtr(value), readOnly);
      return retval;
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp_swig_2);
    }
  }

  public FileSaveOptionsProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFileSaveOptionsProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFileSaveOptionsProperty(string name, DataObject value) {
    IntPtr tmp_swig_3 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp_swig_2 = new HandleRef(null, tmp_swig_3);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp_swig_2, name);
    }
    try {
      IntPtr retval=csharpapiv3PINVOKE.new_FileSaveOptionsProperty__SWIG_4(tmp_swig_2, DataObject.getCPtr(value));
      return retval;
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp_swig_2);
    }
  }

  public FileSaveOptionsProperty(string name, DataObject value) : this(SwigConstructFileSaveOptionsProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFileSaveOptionsProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmp_swig_3 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp_swig_2 = new HandleRef(null, tmp_swig_3);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp_swig_2, name);
    }
    try {
      IntPtr retval=csharpapiv3PINVOKE.new_FileSaveOptionsProperty__SWIG_5(tmp_swig_2, DataObject.getCPtr(value), readOnly, notifyOnChange);
      return retval;
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp_swig_2);
    }
  }

  public FileSaveOptionsProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFileSaveOptionsProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null other is passed on as a zero handle by getCPtr.
  /// </summary>
  public FileSaveOptionsProperty(FileSaveOptionsProperty other) : this(csharpapiv3PINVOKE.new_FileSaveOptionsProperty__SWIG_6(FileSaveOptionsProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Uses swigCPtr, which is zero after Dispose. The same rule holds for every instance member
  /// below.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.FileSaveOptionsProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FileSaveOptionsProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes this object's handle and the handle of other to FileSaveOptionsProperty_setFrom. Any
  /// exception left pending by that call is thrown afterwards.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.FileSaveOptionsProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
