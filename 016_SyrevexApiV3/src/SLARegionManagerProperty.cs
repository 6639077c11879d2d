/*
 * Wraps a native region-manager property object that derives from ObjectProperty, covering its
 * constructors, its type-name queries and setFrom. Name-taking constructors go through a private
 * static helper. It fills a temporary native string only when the name is non-empty, calls the
 * matching native constructor and deletes the string in finally. The returned pointer is passed
 * with ownership true to the pointer-taking constructor. That constructor gives the base class an
 * upcast pointer and keeps its own typed handle. Each native call is followed by the
 * pending-exception check, and native memory is freed by Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class SLARegionManagerProperty : ObjectProperty {
  /// <summary>
  /// Typed handle used for this class's native calls; it is kept apart from the upcast pointer
  /// stored by the base class.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// With cMemoryOwn false, Dispose only drops the handle and leaves the native object alive. Using
  /// this as the HandleRef wrapper prevents collection while a native call holds swigCPtr.
  /// </summary>
  public SLARegionManagerProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.SLARegionManagerProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// For null it returns a zero handle rather than dereferencing, so native functions receive a
  /// null pointer.
  /// </summary>
  public static HandleRef getCPtr(SLARegionManagerProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Acts as a fallback: it runs only if Dispose never ran, because Dispose suppresses
  /// finalization.
  /// </summary>
  ~SLARegionManagerProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps two Dispose calls from both seeing ownership set and deleting
    // twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Resetting ownership first guarantees the delete happens at most once per native
          // object.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_SLARegionManagerProperty(swigCPtr);
        }
        // After this, swigCPtr is a zero handle, so Dispose does nothing at this level on later
        // calls.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base class is disposed every time, independent of whether this level owned anything.
      base.Dispose();
    }
  }

  public SLARegionManagerProperty() : this(csharpapiv3PINVOKE.new_SLARegionManagerProperty__SWIG_0(), true) {
    // Any failure stored by the native constructor is rethrown here, after the wrapper has already
    // been built around the returned pointer.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSLARegionManagerProperty(string name, bool readOnly) {
    IntPtr swigTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swigTo_nameMarshaled = new HandleRef(null, swigTo_name);
    // A null or "" name leaves the native string at its default; any other name is copied in as
    // wide characters.
    if (name != null && name != "") csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigTo_nameMarshaled, name);
    try {
      return csharpapiv3PINVOKE.new_SLARegionManagerProperty__SWIG_1(swigTo_nameMarshaled, readOnly);
    } finally {
      // The finally block frees the temporary string even when the native constructor raises, so
      // each helper call creates and deletes exactly one string.
      csharpapiv3PINVOKE.delete_GeoString(swigTo_nameMarshaled);
    }
  }

  /// <summary>
  /// Because the helper is an argument to this(...), it runs before any wrapper state is set.
  /// </summary>
  public SLARegionManagerProperty(string name, bool readOnly) : this(SwigConstructSLARegionManagerProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSLARegionManagerProperty(string name) {
    IntPtr swigTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swigTo_nameMarshaled = new HandleRef(null, swigTo_name);
    if (name != null && name != "") csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigTo_nameMarshaled, name);
    try {
      return csharpapiv3PINVOKE.new_SLARegionManagerProperty__SWIG_2(swigTo_nameMarshaled);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigTo_nameMarshaled);
    }
  }

  public SLARegionManagerProperty(string name) : this(SwigConstructSLARegionManagerProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSLARegionManagerProperty(string name, DataObject value, bool readOnly) {
    IntPtr swigTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swigTo_nameMarshaled = new HandleRef(null, swigTo_name);
    if (name != null && name != "") csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigTo_nameMarshaled, name);
    try {
      return csharpapiv3PINVOKE.new_SLARegionManagerProperty__SWIG_3(swigTo_nameMarshaled, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigTo_nameMarshaled);
    }
  }

  public SLARegionManagerProperty(string name, DataObject value, bool readOnly) : this(SwigConstructSLARegionManagerProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSLARegionManagerProperty(string name, DataObject value) {
    IntPtr swigTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swigTo_nameMarshaled = new HandleRef(null, swigTo_name);
    if (name != null && name != "") csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigTo_nameMarshaled, name);
    try {
      return csharpapiv3PINVOKE.new_SLARegionManagerProperty__SWIG_4(swigTo_nameMarshaled, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigTo_nameMarshaled);
    }
  }

  public SLARegionManagerProperty(string name, DataObject value) : this(SwigConstructSLARegionManagerProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Identical to the other helpers apart from the fifth native overload and the extra readOnly and
  /// notifyOnChange arguments.
  /// </summary>
  private static IntPtr SwigConstructSLARegionManagerProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swigTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swigTo_nameMarshaled = new HandleRef(null, swigTo_name);
    if (name != null && name != "") csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigTo_nameMarshaled, name);
    try {
      return csharpapiv3PINVOKE.new_SLARegionManagerProperty__SWIG_5(swigTo_nameMarshaled, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigTo_nameMarshaled);
    }
  }

  public SLARegionManagerProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructSLARegionManagerProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Delegates copying to the native copy constructor; getCPtr turns a null other into a zero
  /// pointer.
  /// </summary>
  public SLARegionManagerProperty(SLARegionManagerProperty other) : this(csharpapiv3PINVOKE.new_SLARegionManagerProperty__SWIG_6(SLARegionManagerProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // The type name comes from the native object via swigCPtr and is returned once the pending
    // flag is clear.
    string ret = csharpapiv3PINVOKE.SLARegionManagerProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.SLARegionManagerProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Passes other's raw handle to native setFrom, then rethrows any exception the native side
    // left pending.
    csharpapiv3PINVOKE.SLARegionManagerProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
