/*
 * Wraps a native report property in a managed object and passes native pointers across P/Invoke.
 * Each constructor gets a native pointer and keeps it as a HandleRef, while the base class
 * receives the upcast pointer. After each native call, any exception the native side left pending
 * is rethrown. Constructors that take a name build a temporary native string, fill it, create the
 * property, and free the string in a finally block. Dispose deletes the native object only when
 * this instance owns it, then calls the base Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class ReportProperty : ObjectProperty {
  /// <summary>
  /// Holds the pointer typed as ReportProperty, which this class's own native calls use; the base
  /// keeps its own upcast pointer. The handle is zeroed on Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by ReportProperty_SWIGUpcast, and this class keeps the
  /// unconverted cPtr; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  public ReportProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ReportProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public new static HandleRef getCPtr(ReportProperty obj) {
    // A null object yields a zero handle, so native calls receive a null pointer instead of
    // throwing in managed code.
    return ((Primitive)obj == (Primitive)null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReportProperty() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // The ownership flag is cleared before deleting, so a later Dispose call, such as from the
        // finalizer, does not delete the same native object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ReportProperty(swigCPtr);
        }
        // The handle is zeroed even when this instance does not own the object, so later calls see
        // a null pointer rather than a stale one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Once disposed, the finalizer has nothing left to release, so it is skipped.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public ReportProperty() : this(csharpapiv3PINVOKE.new_ReportProperty__SWIG_0(), true) {
    // Native errors are recorded on the native side rather than thrown, so each wrapper checks for
    // a pending exception and rethrows it here.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructReportProperty(string name, bool readOnly) {
    IntPtr geoStringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef geoString = new HandleRef(null, geoStringPtr);
    // A null or empty name skips the set call, so the native string keeps its default-constructed
    // contents.
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoString, name);
    }
      // The finally block deletes the temporary string whether the native constructor returns or
      // throws.
      try {
      return csharpapiv3PINVOKE.new_ReportProperty__SWIG_1(geoString, readOnly);
      } finally {
    csharpapiv3PINVOKE.delete_GeoString(geoString);
      }
  }
  public ReportProperty(string name, bool readOnly) : this(SwigConstructReportProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructReportProperty(string name) {
    IntPtr geoStringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef geoString = new HandleRef(null, geoStringPtr);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoString, name);
    }
      try {
      return csharpapiv3PINVOKE.new_ReportProperty__SWIG_2(geoString);
      } finally {
    csharpapiv3PINVOKE.delete_GeoString(geoString);
      }
  }
  public ReportProperty(string name) : this(SwigConstructReportProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructReportProperty(string name, DataObject value, bool readOnly) {
    IntPtr geoStringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef geoString = new HandleRef(null, geoStringPtr);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoString, name);
    }
      try {
      return csharpapiv3PINVOKE.new_ReportProperty__SWIG_3(geoString, DataObject.getCPtr(value), readOnly);
      } finally {
    csharpapiv3PINVOKE.delete_GeoString(geoString);
      }
  }
  public ReportProperty(string name, DataObject value, bool readOnly) : this(SwigConstructReportProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructReportProperty(string name, DataObject value) {
    IntPtr geoStringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef geoString = new HandleRef(null, geoStringPtr);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoString, name);
    }
      try {
      return csharpapiv3PINVOKE.new_ReportProperty__SWIG_4(geoString, DataObject.getCPtr(value));
      } finally {
    csharpapiv3PINVOKE.delete_GeoString(geoString);
      }
  }
  public ReportProperty(string name, DataObject value) : this(SwigConstructReportProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same steps as the other name overloads, with notifyOnChange also passed to the native
  /// constructor.
  /// </summary>
  private static IntPtr SwigConstructReportProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr geoStringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef geoString = new HandleRef(null, geoStringPtr);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(geoString, name);
    }
      try {
      return csharpapiv3PINVOKE.new_ReportProperty__SWIG_5(geoString, DataObject.getCPtr(value), readOnly, notifyOnChange);
      } finally {
    csharpapiv3PINVOKE.delete_GeoString(geoString);
      }
  }
  public ReportProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructReportProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies from another wrapper; through getCPtr, a null other becomes a zero handle.
  /// </summary>
  public ReportProperty(ReportProperty other) : this(csharpapiv3PINVOKE.new_ReportProperty__SWIG_6(ReportProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.ReportProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.ReportProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from an opaque native property pointer into this object, then checks for a
  /// pending native exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.ReportProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
