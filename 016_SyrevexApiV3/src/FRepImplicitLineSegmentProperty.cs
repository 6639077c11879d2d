/*
 * Exposes a native FRepImplicitLineSegmentProperty object to managed code as a subclass of
 * ObjectProperty. A native pointer is created through csharpapiv3PINVOKE, converted by the upcast
 * call for the base, and kept as given in swigCPtr, which this class's methods use. Name arguments
 * cross the boundary as a temporary native GeoString, created and deleted around the constructor
 * call. Each call into native code is followed by a SWIGPendingException check that turns any
 * recorded native error into a managed throw. Lifetime is ownership-driven: Dispose, also reached
 * from the finalizer, deletes the native object only if cMemoryOwn was true and then calls the
 * base Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class FRepImplicitLineSegmentProperty : ObjectProperty {
  /// <summary>
  /// Holds the unconverted native pointer; keeping the wrapper inside the HandleRef stops the
  /// garbage collector from finalizing it while a native call is still using the pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base stores the upcast pointer and the ownership flag, while this class keeps its own
  /// pointer. Both views refer to the same native object.
  /// </summary>
  public FRepImplicitLineSegmentProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FRepImplicitLineSegmentProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);

  }

  public static HandleRef getCPtr(FRepImplicitLineSegmentProperty obj) {
    // Lets callers pass a possibly null wrapper straight to native functions, which then get a
    // zero pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FRepImplicitLineSegmentProperty() {
    // May run on the finalizer thread, which is why Dispose takes a lock before touching the
    // handle.
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Skips the delete and the handle reset when the object was already disposed; only
      // SuppressFinalize and the base Dispose remain.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deletes through this class's own pointer, not the base's upcast one, and only when the
          // flag showed this wrapper owned it.
          csharpapiv3PINVOKE.delete_FRepImplicitLineSegmentProperty(swigCPtr);
        }
        // After this, typeString, propertyTypeString and setFrom would pass a zero handle to
        // native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called inside the lock, so the base release is serialised together with this class's
      // cleanup.
      base.Dispose();
    }
  }

  /// <summary>
  /// The constructor chain first stores the pointer with ownership true, and only then does this
  /// body check for a pending native exception.
  /// </summary>
  public FRepImplicitLineSegmentProperty() : this(csharpapiv3PINVOKE.new_FRepImplicitLineSegmentProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Runs before the instance exists because it sits in the this(...) initializer. For name "Seg",
  /// the GeoString receives the text; for null or "", setWCharT is not called.
  /// </summary>
  private static IntPtr SwigConstructFRepImplicitLineSegmentProperty(string name, bool readOnly) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitLineSegmentProperty__SWIG_1(geoName, readOnly);
    } finally {
      // Frees the temporary name on both the normal and the throwing path; the returned pointer is
      // unaffected by this delete.
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitLineSegmentProperty(string name, bool readOnly) : this(SwigConstructFRepImplicitLineSegmentProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitLineSegmentProperty(string name) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitLineSegmentProperty__SWIG_2(geoName);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitLineSegmentProperty(string name) : this(SwigConstructFRepImplicitLineSegmentProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepImplicitLineSegmentProperty(string name, DataObject value, bool readOnly) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitLineSegmentProperty__SWIG_3(geoName, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitLineSegmentProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFRepImplicitLineSegmentProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// value is converted with DataObject.getCPtr before the call; the helper itself only owns and
  /// frees the GeoString.
  /// </summary>
  private static IntPtr SwigConstructFRepImplicitLineSegmentProperty(string name, DataObject value) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitLineSegmentProperty__SWIG_4(geoName, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitLineSegmentProperty(string name, DataObject value) : this(SwigConstructFRepImplicitLineSegmentProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The widest overload, which also forwards notifyOnChange to native entry _SWIG_5; the shorter
  /// overloads call _SWIG_1 to _SWIG_4 instead.
  /// </summary>
  private static IntPtr SwigConstructFRepImplicitLineSegmentProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    HandleRef geoName = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoName, name);
    try {
      return csharpapiv3PINVOKE.new_FRepImplicitLineSegmentProperty__SWIG_5(geoName, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(geoName);
    }
  }

  public FRepImplicitLineSegmentProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFRepImplicitLineSegmentProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Produces an independently owned native copy of other. For a null other, getCPtr supplies a
  /// zero handle to the native copy call.
  /// </summary>
  public FRepImplicitLineSegmentProperty(FRepImplicitLineSegmentProperty other) : this(csharpapiv3PINVOKE.new_FRepImplicitLineSegmentProperty__SWIG_6(FRepImplicitLineSegmentProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Returns the native type name; an exception left pending by that call is thrown before the
    // string is returned.
    string ret = csharpapiv3PINVOKE.FRepImplicitLineSegmentProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    // Overrides the base version using this class's own pointer, with the same pending-exception
    // check before returning.
    string ret = csharpapiv3PINVOKE.FRepImplicitLineSegmentProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Converts other to its native pointer and updates the object behind swigCPtr from it.
    csharpapiv3PINVOKE.FRepImplicitLineSegmentProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
