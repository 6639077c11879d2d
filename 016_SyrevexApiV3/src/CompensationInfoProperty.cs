/*
 * Wraps a native CompensationInfoProperty object through P/Invoke calls, keeping its raw pointer
 * here and handing an upcast pointer to the ObjectProperty base. Each public constructor first
 * gets a native pointer and then chains to the (IntPtr, bool) constructor with ownership set to
 * true. The constructors that take a name first build a temporary native GeoString and copy the
 * name into it. They then create the object and free the string in a finally block. After every
 * native call, the code checks the pending exception flag and rethrows the stored exception in
 * managed code. Dispose deletes the native object only when this wrapper owns it, then chains to
 * the base.
 */
namespace Syrevex.Api.V3 {
	using System;
	using System.Runtime.InteropServices;
	using Syrevex.Api;
	using Script;
	using ScriptProperty;
	

public class CompensationInfoProperty : ObjectProperty {
  /// <summary>
  /// Hides the base's pointer field; this one holds the pointer as given, used by the calls
  /// specific to this type, while the base works with the upcast pointer.
  /// </summary>
  private new HandleRef swigCPtr;
  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; the base receives the same
  /// ownership flag alongside the upcast pointer.
  /// </summary>
  public CompensationInfoProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.CompensationInfoProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(CompensationInfoProperty obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
    // managed NullReferenceException here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, since Dispose suppresses finalization.
  /// </summary>
  ~CompensationInfoProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps a finalizer and an explicit Dispose, or two threads, from deleting the same
    // native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is cleared before the delete call, and the handle is zeroed after it, so any
          // later Dispose skips the native delete.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_CompensationInfoProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called even when this handle was already zero, so the base can release its own state.
      base.Dispose();
    }
  }

  /// <summary>
  /// Passes true for ownership, so this wrapper must be disposed or finalized to free the native
  /// object.
  /// </summary>
  public CompensationInfoProperty() : this(csharpapiv3PINVOKE.new_CompensationInfoProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompensationInfoProperty(string name, bool readOnly) {
      IntPtr     strTemp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef  strRef  = new HandleRef(null, strTemp);
      // A null or empty name skips the copy, so the native string keeps whatever value
      // new_GeoString__SWIG_0 gave it.
      if (!String.IsNullOrEmpty(name)) {
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(strRef, name);
      }
      try {
        return csharpapiv3PINVOKE.new_CompensationInfoProperty__SWIG_1(strRef, readOnly);
      }
      finally {
        // Frees the temporary string whether the native constructor returns or throws.
        csharpapiv3PINVOKE.delete_GeoString(strRef);
      }
    }

  public CompensationInfoProperty(string name, bool readOnly) : this(SwigConstructCompensationInfoProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompensationInfoProperty(string name) {
      // Same string setup as the overload above, without the read-only flag.
      IntPtr     strTemp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef  strRef  = new HandleRef(null, strTemp);
      if (!String.IsNullOrEmpty(name)) {
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(strRef, name);
      }
      try {
        return csharpapiv3PINVOKE.new_CompensationInfoProperty__SWIG_2(strRef);
      }
      finally {
        csharpapiv3PINVOKE.delete_GeoString(strRef);
      }
    }

  public CompensationInfoProperty(string name) : this(SwigConstructCompensationInfoProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompensationInfoProperty(string name, DataObject value, bool readOnly) {
      IntPtr     strTemp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef  strRef  = new HandleRef(null, strTemp);
      if (!String.IsNullOrEmpty(name)) {
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(strRef, name);
      }
      try {
        // The value is passed as its native pointer via DataObject.getCPtr.
        return csharpapiv3PINVOKE.new_CompensationInfoProperty__SWIG_3(strRef, DataObject.getCPtr(value), readOnly);
      }
      finally {
        csharpapiv3PINVOKE.delete_GeoString(strRef);
      }
    }

  public CompensationInfoProperty(string name, DataObject value, bool readOnly) : this(SwigConstructCompensationInfoProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompensationInfoProperty(string name, DataObject value) {
      IntPtr     strTemp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef  strRef  = new HandleRef(null, strTemp);
      if (!String.IsNullOrEmpty(name)) {
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(strRef, name);
      }
      try {
        return csharpapiv3PINVOKE.new_CompensationInfoProperty__SWIG_4(strRef, DataObject.getCPtr(value));
      }
      finally {
        csharpapiv3PINVOKE.delete_GeoString(strRef);
      }
    }

  public CompensationInfoProperty(string name, DataObject value) : this(SwigConstructCompensationInfoProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompensationInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
      IntPtr     strTemp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef  strRef  = new HandleRef(null, strTemp);
      if (!String.IsNullOrEmpty(name)) {
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(strRef, name);
      }
      try {
        // The notifyOnChange flag is forwarded unchanged to the native constructor.
        return csharpapiv3PINVOKE.new_CompensationInfoProperty__SWIG_5(strRef, DataObject.getCPtr(value), readOnly, notifyOnChange);
      }
      finally {
        csharpapiv3PINVOKE.delete_GeoString(strRef);
      }
    }

  public CompensationInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructCompensationInfoProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor: a null other reaches the native side as a zero pointer through getCPtr.
  /// </summary>
  public CompensationInfoProperty(CompensationInfoProperty other) : this(csharpapiv3PINVOKE.new_CompensationInfoProperty__SWIG_6(CompensationInfoProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Uses this class's own pointer, not the base's upcast one.
    string ret = csharpapiv3PINVOKE.CompensationInfoProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.CompensationInfoProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Takes other only as an opaque pointer wrapper; the copying itself happens on the native
    // side.
    csharpapiv3PINVOKE.CompensationInfoProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
