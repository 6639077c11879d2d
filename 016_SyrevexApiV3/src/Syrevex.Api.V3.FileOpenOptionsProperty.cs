/*
 * Wraps a native file-open-options property object so managed code can create, copy and query it.
 * Each constructor that builds a native object passes the resulting pointer to the pointer-taking
 * constructor. That constructor gives an upcast pointer to the ObjectProperty base and keeps the
 * raw pointer for this type's own calls. Those constructors and the three overridden methods check
 * the pending-exception slot after their native call and rethrow it as a managed exception.
 * Dispose, called directly or from the finalizer, deletes the native object only when this wrapper
 * owns it.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;
using Syrevex;

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
public class FileOpenOptionsProperty : ObjectProperty {
  /// <summary>
  /// Raw pointer to the native object, used by this type's own calls; Dispose resets it to a zero
  /// handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its own native type, and cMemoryOwn decides whether
  /// Dispose deletes the native object.
  /// </summary>
  public FileOpenOptionsProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FileOpenOptionsProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  public static HandleRef getCPtr(FileOpenOptionsProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
    // managed NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileOpenOptionsProperty() {
    // A wrapper that is never disposed frees its native object here when the garbage collector
    // finalizes it.
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the delete call, so a second Dispose cannot delete the same
        // native object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FileOpenOptionsProperty(swigCPtr);
        }
        // Resetting to a zero handle makes any later Dispose skip the native branch, while
        // base.Dispose still runs each time.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
  public FileOpenOptionsProperty() : this(csharpapiv3PINVOKE.new_FileOpenOptionsProperty__SWIG_0(), true) {
    // A failure inside the native constructor is reported through the pending slot, so it is
    // checked only after the object is built.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The name is copied into a temporary native string. A null or empty name leaves that string as
  /// freshly constructed and is not set.
  /// </summary>
  private static IntPtr SwigConstructFileOpenOptionsProperty(string name, bool readOnly) {
    IntPtr swig_geostr_policies0Ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_geostr_policies0 = new HandleRef(null, swig_geostr_policies0Ptr);
    IntPtr cPtr;
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_geostr_policies0, name);
    try {
      cPtr = csharpapiv3PINVOKE.new_FileOpenOptionsProperty__SWIG_1(swig_geostr_policies0, readOnly);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_geostr_policies0);
    }
    return cPtr;
  }

  public FileOpenOptionsProperty(string name, bool readOnly) : this(SwigConstructFileOpenOptionsProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFileOpenOptionsProperty(string name) {
    IntPtr swig_geostr_policies1Ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_geostr_policies1 = new HandleRef(null, swig_geostr_policies1Ptr);
    IntPtr cPtr;
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_geostr_policies1, name);
    try {
      cPtr = csharpapiv3PINVOKE.new_FileOpenOptionsProperty__SWIG_2(swig_geostr_policies1);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_geostr_policies1);
    }
    return cPtr;
  }

  public FileOpenOptionsProperty(string name) : this(SwigConstructFileOpenOptionsProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFileOpenOptionsProperty(string name, DataObject value, bool readOnly) {
    IntPtr swig_geostr_policies2Ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_geostr_policies2 = new HandleRef(null, swig_geostr_policies2Ptr);
    IntPtr cPtr;
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_geostr_policies2, name);
    try {
      // A null value becomes a zero pointer through DataObject.getCPtr, so the native constructor
      // receives a null data object.
      cPtr = csharpapiv3PINVOKE.new_FileOpenOptionsProperty__SWIG_3(swig_geostr_policies2, DataObject.getCPtr(value), readOnly);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_geostr_policies2);
    }
    return cPtr;
  }

  public FileOpenOptionsProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFileOpenOptionsProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFileOpenOptionsProperty(string name, DataObject value) {
    IntPtr swig_geostr_policies3Ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_geostr_policies3 = new HandleRef(null, swig_geostr_policies3Ptr);
    IntPtr cPtr;
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_geostr_policies3, name);
    try {
      cPtr = csharpapiv3PINVOKE.new_FileOpenOptionsProperty__SWIG_4(swig_geostr_policies3, DataObject.getCPtr(value));
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_geostr_policies3);
    }
    return cPtr;
  }

  public FileOpenOptionsProperty(string name, DataObject value) : this(SwigConstructFileOpenOptionsProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as the other helpers, with the notifyOnChange flag passed straight through to the
  /// native constructor.
  /// </summary>
  private static IntPtr SwigConstructFileOpenOptionsProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swig_geostr_policies4Ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_geostr_policies4 = new HandleRef(null, swig_geostr_policies4Ptr);
    IntPtr cPtr;
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_geostr_policies4, name);
    try {
      cPtr = csharpapiv3PINVOKE.new_FileOpenOptionsProperty__SWIG_5(swig_geostr_policies4, DataObject.getCPtr(value), readOnly, notifyOnChange);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_geostr_policies4);
    }
    return cPtr;
  }

  public FileOpenOptionsProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFileOpenOptionsProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The copy is a new native object owned by this wrapper. A null other passes a zero pointer to
  /// the native copy constructor.
  /// </summary>
  public FileOpenOptionsProperty(FileOpenOptionsProperty other) : this(csharpapiv3PINVOKE.new_FileOpenOptionsProperty__SWIG_6(FileOpenOptionsProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the string the native object reports for its type, which may differ from
  /// propertyTypeString.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.FileOpenOptionsProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FileOpenOptionsProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from another property through its native pointer, and any native failure surfaces
  /// as a managed exception after the call.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.FileOpenOptionsProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
