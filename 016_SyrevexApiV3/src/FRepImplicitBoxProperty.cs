/*
 * Gives managed code a wrapper around a native FRepImplicitBoxProperty object. Every constructor
 * obtains a native pointer from a csharpapiv3PINVOKE call, passes the upcast form of it to
 * ObjectProperty, and keeps the original pointer in swigCPtr for this class's own calls.
 * Constructors that take a name go through private static helpers, which build a temporary native
 * GeoString, hand it to the native constructor and delete it in a finally block. After each native
 * call, the code checks SWIGPendingException and rethrows anything the native side recorded.
 * Dispose, called directly or from the finalizer, deletes the native object only when this wrapper
 * owns it, then lets the base class release its part.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class FRepImplicitBoxProperty : ObjectProperty {
  /// <summary>
  /// Pointer used for this class's own native calls, kept apart from the upcast pointer held by the
  /// base. HandleRef keeps the wrapper reachable while a call is using the pointer, and the field
  /// becomes a zero handle after Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose will delete the native object. The base receives the result
  /// of the upcast call while this field keeps the pointer as given, so the two need not be equal.
  /// </summary>
  public FRepImplicitBoxProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FRepImplicitBoxProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);

  }

  public static HandleRef getCPtr(FRepImplicitBoxProperty obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer rather than
    // this method dereferencing null.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FRepImplicitBoxProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serialises an explicit Dispose with the finalizer or another thread, so the native
    // delete runs at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the delete, so no later call treats this wrapper as owning
          // freed memory.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FRepImplicitBoxProperty(swigCPtr);
        }
        // The handle is zeroed whether or not the object was owned, so a borrowed pointer is
        // simply forgotten and later calls skip this block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs on every call, including repeat calls where the handle is already zero.
      base.Dispose();
    }
  }

  /// <summary>
  /// Passes true, so this wrapper owns the new native object. The pending-exception check runs only
  /// after the chained constructor has stored the pointer.
  /// </summary>
  public FRepImplicitBoxProperty() : this(csharpapiv3PINVOKE.new_FRepImplicitBoxProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static so it can run inside the this(...) initializer before the instance exists. A name of
  /// "Box1" is copied into the GeoString; null or "" skips setWCharT and leaves the string as newly
  /// constructed.
  /// </summary>
  private static IntPtr SwigConstructFRepImplicitBoxProperty(string name, bool readOnly) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitBoxProperty__SWIG_1(geoName, readOnly);
    } finally {
      // Runs whether the native constructor returns or throws, so the temporary GeoString lives
      // only for the duration of this call.
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitBoxProperty(string name, bool readOnly) : this(SwigConstructFRepImplicitBoxProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitBoxProperty(string name) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitBoxProperty__SWIG_2(geoName);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitBoxProperty(string name) : this(SwigConstructFRepImplicitBoxProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitBoxProperty(string name, DataObject value, bool readOnly) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitBoxProperty__SWIG_3(geoName, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitBoxProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFRepImplicitBoxProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitBoxProperty(string name, DataObject value) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitBoxProperty__SWIG_4(geoName, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitBoxProperty(string name, DataObject value) : this(SwigConstructFRepImplicitBoxProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitBoxProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitBoxProperty__SWIG_5(geoName, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitBoxProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFRepImplicitBoxProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies other's native object into a new one that this wrapper owns. A null other reaches
  /// native code as a zero handle through getCPtr.
  /// </summary>
  public FRepImplicitBoxProperty(FRepImplicitBoxProperty other) : this(csharpapiv3PINVOKE.new_FRepImplicitBoxProperty__SWIG_6(FRepImplicitBoxProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.FRepImplicitBoxProperty_typeString(swigCPtr);
    // The pending check comes before the return, so a failed native call surfaces as an exception
    // instead of a returned value.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FRepImplicitBoxProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // other is passed as its raw native pointer, and the object updated is the one behind
    // swigCPtr.
    csharpapiv3PINVOKE.FRepImplicitBoxProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
