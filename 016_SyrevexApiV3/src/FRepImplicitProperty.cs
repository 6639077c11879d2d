/*
 * Manages one native property object through csharpapiv3PINVOKE and ties its lifetime to an
 * ObjectProperty subclass. Every public constructor ends in the (IntPtr, bool) constructor, which
 * hands an upcast pointer to ObjectProperty and keeps the original pointer here. Overloads that
 * take a name first build a temporary native GeoString in a static helper. Instance methods call
 * native code with the kept pointer and then rethrow any exception the native side left pending,
 * and Dispose deletes the native object only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class FRepImplicitProperty : ObjectProperty {
  /// <summary>
  /// Hides the base field of the same name; it holds the pointer as given rather than the upcast
  /// one, and every native call in this class uses it.
  /// </summary>
  private new HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object. Wrapping the pointer with this
  /// keeps the wrapper reachable while a native call that takes the HandleRef is running.
  /// </summary>
  public FRepImplicitProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FRepImplicitProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass null straight through to native
  /// code.
  /// </summary>
  public static HandleRef getCPtr(FRepImplicitProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FRepImplicitProperty() {
    Dispose();
  }

  /// <summary>
  /// Clearing swigCMemOwn before the delete and zeroing the handle afterwards make a second call
  /// skip the delete; GC.SuppressFinalize and base.Dispose still run on every call.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FRepImplicitProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Uses the parameterless native constructor and takes ownership; the pending-exception check
  /// turns a failure recorded natively into a managed exception.
  /// </summary>
  public FRepImplicitProperty() : this(csharpapiv3PINVOKE.new_FRepImplicitProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static because it must run before the this(...) chain. Example: ("a", true) creates a
  /// GeoString, sets it to "a", passes it with true to the native constructor, deletes the
  /// GeoString and returns the new pointer.
  /// </summary>
  private static IntPtr SwigConstructFRepImplicitProperty(string name, bool readOnly) {
    IntPtr cStringHandle0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, cStringHandle0);

    try {
      // A null or empty name skips the set call, leaving the GeoString as freshly constructed.
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);
      return csharpapiv3PINVOKE.new_FRepImplicitProperty__SWIG_1(p0, readOnly);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }

  public FRepImplicitProperty(string name, bool readOnly) : this(SwigConstructFRepImplicitProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitProperty(string name) {
    IntPtr cStringHandle0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, cStringHandle0);

    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);
      return csharpapiv3PINVOKE.new_FRepImplicitProperty__SWIG_2(p0);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }

  public FRepImplicitProperty(string name) : this(SwigConstructFRepImplicitProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitProperty(string name, DataObject value, bool readOnly) {
    IntPtr cStringHandle0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, cStringHandle0);

    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);
      return csharpapiv3PINVOKE.new_FRepImplicitProperty__SWIG_3(p0, DataObject.getCPtr(value), readOnly);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }

  public FRepImplicitProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFRepImplicitProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitProperty(string name, DataObject value) {
    IntPtr cStringHandle0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, cStringHandle0);

    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);
      return csharpapiv3PINVOKE.new_FRepImplicitProperty__SWIG_4(p0, DataObject.getCPtr(value));
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }

  public FRepImplicitProperty(string name, DataObject value) : this(SwigConstructFRepImplicitProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr cStringHandle0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, cStringHandle0);

    try {
      if (!string.IsNullOrEmpty(name))
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);
      return csharpapiv3PINVOKE.new_FRepImplicitProperty__SWIG_5(p0, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }

  public FRepImplicitProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFRepImplicitProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null other becomes a zero handle through getCPtr before reaching the native copy
  /// constructor.
  /// </summary>
  public FRepImplicitProperty(FRepImplicitProperty other) : this(csharpapiv3PINVOKE.new_FRepImplicitProperty__SWIG_6(FRepImplicitProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls native code with this class's own pointer and checks for a pending exception before
  /// returning the string.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.FRepImplicitProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FRepImplicitProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

   public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.FRepImplicitProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
