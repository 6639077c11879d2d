/*
 * Wraps a native NURBS-curve property object behind a handle and lets .NET code create, copy,
 * query and release it. Every constructor obtains a native pointer and wraps it as owned.
 * Constructors that take a name first build a temporary native string, pass it to the native
 * constructor, and then delete it. After each native call, any exception the native side has
 * recorded is rethrown in .NET. Dispose deletes the native object only when this wrapper owns it,
 * then disposes the base.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class NurbCurveProperty : ObjectProperty {
  /// <summary>
  /// Pointer to this derived native type, kept apart from the upcast pointer held by the base;
  /// zeroed in Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the upcast call, so inherited methods address the
  /// base part of the same native object; cMemoryOwn decides whether Dispose deletes it.
  /// </summary>
  public NurbCurveProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.NurbCurveProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(NurbCurveProperty obj) {
    // A null wrapper yields a zero handle, so native calls receive a null pointer instead of the
    // wrapper throwing NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Routes to Dispose so an owned native object is still released when Dispose was never called.
  /// </summary>
  ~NurbCurveProperty() {
    Dispose();
  }

  override public void Dispose() {
    // The lock serialises concurrent Dispose calls; clearing swigCMemOwn before the delete keeps a
    // repeat call from deleting twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_NurbCurveProperty(swigCPtr);
        }
        // Reset even when not owned, so a later Dispose finds a zero handle and skips the native
        // work.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Stops the finalizer from calling Dispose again; base.Dispose still runs on every call,
      // including repeats.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public NurbCurveProperty() : this(csharpapiv3PINVOKE.new_NurbCurveProperty__SWIG_0(), true) {
    // The native constructor records failures rather than throwing; this check runs after the
    // pointer is wrapped and owned, and turns a recorded failure into a .NET exception.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbCurveProperty(string name, bool readOnly) : this(SwigConstructNurbCurveProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbCurveProperty(string name) : this(SwigConstructNurbCurveProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbCurveProperty(string name, DataObject value, bool readOnly) : this(SwigConstructNurbCurveProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbCurveProperty(string name, DataObject value) : this(SwigConstructNurbCurveProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public NurbCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructNurbCurveProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor; a null other reaches the native copy call as a zero handle through getCPtr.
  /// </summary>
  public NurbCurveProperty(NurbCurveProperty other) : this(csharpapiv3PINVOKE.new_NurbCurveProperty__SWIG_6(NurbCurveProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Each native call is followed by the pending-exception check, so ret is returned only when no
    // failure was recorded.
    string ret = csharpapiv3PINVOKE.NurbCurveProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.NurbCurveProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // other is passed by its raw handle through getCPtr.
    csharpapiv3PINVOKE.NurbCurveProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructNurbCurveProperty(string name, bool readOnly) {
    IntPtr swigStringHandle = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameString = new HandleRef(null, swigStringHandle);
    // The string is filled only for a non-empty name, so null and "" both pass a freshly
    // constructed native string.
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_NurbCurveProperty__SWIG_1(nameString, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  private static System.IntPtr SwigConstructNurbCurveProperty(string name) {
    IntPtr swigStringHandle = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameString = new HandleRef(null, swigStringHandle);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      // Same pattern with only the name; the returned pointer becomes owned by the calling
      // constructor.
      return csharpapiv3PINVOKE.new_NurbCurveProperty__SWIG_2(nameString);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  private static System.IntPtr SwigConstructNurbCurveProperty(string name, DataObject value, bool readOnly) {
    IntPtr swigStringHandle = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameString = new HandleRef(null, swigStringHandle);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      // value goes through DataObject.getCPtr, so a null value passes a zero pointer.
      return csharpapiv3PINVOKE.new_NurbCurveProperty__SWIG_3(nameString, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  private static System.IntPtr SwigConstructNurbCurveProperty(string name, DataObject value) {
    IntPtr swigStringHandle = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameString = new HandleRef(null, swigStringHandle);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_NurbCurveProperty__SWIG_4(nameString, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  private static System.IntPtr SwigConstructNurbCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swigStringHandle = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameString = new HandleRef(null, swigStringHandle);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      // The widest form: name, value, read-only flag and change-notification flag all reach the
      // native constructor.
      return csharpapiv3PINVOKE.new_NurbCurveProperty__SWIG_5(nameString, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }
}

}
