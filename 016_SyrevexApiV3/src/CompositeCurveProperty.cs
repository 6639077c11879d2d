/*
 * Wraps a native composite-curve property behind a managed class and forwards every operation to
 * an entry point on csharpapiv3PINVOKE. Constructors that take a name build a temporary native
 * GeoString, copy the name into it only when it is non-empty, pass it to the native constructor
 * and delete it in a finally block. The wrapper keeps its own HandleRef while the base class
 * receives the upcast pointer. Dispose deletes the native object only while this wrapper owns it.
 * After each native call, any pending native exception is rethrown as a managed one.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class CompositeCurveProperty : ObjectProperty {
  /// <summary>
  /// Pointer typed as this class; the base class holds the separately upcast pointer, so each of
  /// the two handles its own native calls.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; every public constructor here
  /// passes true.
  /// </summary>
  public CompositeCurveProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.CompositeCurveProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static new HandleRef getCPtr(CompositeCurveProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of this
    // method throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CompositeCurveProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking the instance keeps two concurrent Dispose calls from both reaching the native
    // delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before deleting, so a repeated Dispose cannot free the
          // same native object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_CompositeCurveProperty(swigCPtr);
        }
        // A zero handle makes later calls to Dispose skip the native branch entirely.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Once released explicitly, the finalizer has nothing left to do and is suppressed.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public CompositeCurveProperty() : this(csharpapiv3PINVOKE.new_CompositeCurveProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompositeCurveProperty(string name, bool readOnly) {
    // Temporary native string; a null or empty name leaves it in its default-constructed state.
    IntPtr ptrToCall = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef r0 = new HandleRef(null, ptrToCall);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(r0, name);
    try {
      return csharpapiv3PINVOKE.new_CompositeCurveProperty__SWIG_1(r0, readOnly);
    } finally {
      // Runs even when the native constructor raises, so the temporary string is always freed; the
      // native constructor gets it only for the duration of the call.
      csharpapiv3PINVOKE.delete_GeoString(r0);
    }
  }

  public CompositeCurveProperty(string name, bool readOnly) : this(SwigConstructCompositeCurveProperty(name, readOnly), true) {
    // This check runs after the this(...) chain, so the wrapper already owns whatever pointer was
    // returned when the exception is thrown.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompositeCurveProperty(string name) {
    IntPtr ptrToCall = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef r0 = new HandleRef(null, ptrToCall);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(r0, name);
    try {
      return csharpapiv3PINVOKE.new_CompositeCurveProperty__SWIG_2(r0);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(r0);
    }
  }

  public CompositeCurveProperty(string name) : this(SwigConstructCompositeCurveProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompositeCurveProperty(string name, DataObject value, bool readOnly) {
    IntPtr ptrToCall = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef r0 = new HandleRef(null, ptrToCall);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(r0, name);
    try {
      return csharpapiv3PINVOKE.new_CompositeCurveProperty__SWIG_3(r0, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(r0);
    }
  }

  public CompositeCurveProperty(string name, DataObject value, bool readOnly) : this(SwigConstructCompositeCurveProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompositeCurveProperty(string name, DataObject value) {
    IntPtr ptrToCall = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef r0 = new HandleRef(null, ptrToCall);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(r0, name);
    try {
      return csharpapiv3PINVOKE.new_CompositeCurveProperty__SWIG_4(r0, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(r0);
    }
  }

  public CompositeCurveProperty(string name, DataObject value) : this(SwigConstructCompositeCurveProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructCompositeCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr ptrToCall = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef r0 = new HandleRef(null, ptrToCall);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(r0, name);
    try {
      return csharpapiv3PINVOKE.new_CompositeCurveProperty__SWIG_5(r0, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(r0);
    }
  }

  public CompositeCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructCompositeCurveProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor; a null argument reaches native code as a zero pointer through getCPtr.
  /// </summary>
  public CompositeCurveProperty(CompositeCurveProperty other) : this(csharpapiv3PINVOKE.new_CompositeCurveProperty__SWIG_6(CompositeCurveProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native type name; used internally rather than exposed publicly.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.CompositeCurveProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.CompositeCurveProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from another property given only as an opaque native pointer wrapper; failures
  /// surface as the rethrown pending exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.CompositeCurveProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
