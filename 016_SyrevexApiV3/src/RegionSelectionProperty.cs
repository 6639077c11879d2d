/*
 * Wraps a native region-selection property object in a managed class that keeps a native pointer
 * and forwards each call through the csharpapiv3PINVOKE bindings. Each named constructor builds a
 * temporary native GeoString holding the name, passes it to the matching native constructor, and
 * frees it in a finally block. The resulting pointer goes to the base class as an upcast, while
 * this class keeps the original. After each native call, any pending native exception is rethrown
 * in managed code. Dispose deletes the native object only if this wrapper owns it, then chains to
 * the base Dispose.
 */
using System;
using System.Runtime.InteropServices;
namespace Syrevex.Api.V3 {

public class RegionSelectionProperty : ObjectProperty {
  /// <summary>
  /// Native pointer for this type; the base class holds the upcast form. Dispose resets it to zero,
  /// so later calls pass a null handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; the public constructors always
  /// pass true.
  /// </summary>
  public RegionSelectionProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.RegionSelectionProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(RegionSelectionProperty obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
    // call failing in managed code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RegionSelectionProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serialises Dispose with the finalizer, and the zero-handle check makes repeat calls
    // harmless. On a first call with owned memory, Dispose deletes the object and zeroes the
    // handle. A second call finds the handle zero and only suppresses finalization and calls the
    // base Dispose.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before the delete, so no later path can free the same
          // native object again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_RegionSelectionProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs after this wrapper's handle is cleared, still inside the lock, so the base can
      // release its own state.
      base.Dispose();
    }
  }

  public RegionSelectionProperty() : this(csharpapiv3PINVOKE.new_RegionSelectionProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Constructor chaining cannot contain try/finally, so each overload does its native setup in a
  /// static helper and returns the raw pointer.
  /// </summary>
  private static IntPtr SwigConstructRegionSelectionProperty(string name, bool readOnly) {
    IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptName = new HandleRef(null, cPtr);
    // A null or empty name is never written, so the GeoString keeps whatever value
    // new_GeoString__SWIG_0 gave it.
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptName, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSelectionProperty__SWIG_1(ptName, readOnly);
    } finally {
      // Runs even if the native constructor throws, so the temporary name string is freed on every
      // path.
      csharpapiv3PINVOKE.delete_GeoString(ptName);
    }
  }

  public RegionSelectionProperty(string name, bool readOnly) : this(SwigConstructRegionSelectionProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSelectionProperty(string name) {
    IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptName = new HandleRef(null, cPtr);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptName, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSelectionProperty__SWIG_2(ptName);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptName);
    }
  }

  public RegionSelectionProperty(string name) : this(SwigConstructRegionSelectionProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSelectionProperty(string name, DataObject value, bool readOnly) {
    IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptName = new HandleRef(null, cPtr);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptName, name);
    try {
      // The value is passed through DataObject.getCPtr, so the native constructor receives the
      // handle, not a managed object.
      return csharpapiv3PINVOKE.new_RegionSelectionProperty__SWIG_3(ptName, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptName);
    }
  }

  public RegionSelectionProperty(string name, DataObject value, bool readOnly) : this(SwigConstructRegionSelectionProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSelectionProperty(string name, DataObject value) {
    IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptName = new HandleRef(null, cPtr);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptName, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSelectionProperty__SWIG_4(ptName, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptName);
    }
  }

  public RegionSelectionProperty(string name, DataObject value) : this(SwigConstructRegionSelectionProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same steps as the other helpers, plus the notifyOnChange flag passed to the fifth native
  /// overload.
  /// </summary>
  private static IntPtr SwigConstructRegionSelectionProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptName = new HandleRef(null, cPtr);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptName, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSelectionProperty__SWIG_5(ptName, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptName);
    }
  }

  public RegionSelectionProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructRegionSelectionProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor. A null other becomes a zero handle through getCPtr, and that handle is
  /// passed to native code as is.
  /// </summary>
  public RegionSelectionProperty(RegionSelectionProperty other) : this(csharpapiv3PINVOKE.new_RegionSelectionProperty__SWIG_6(RegionSelectionProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.RegionSelectionProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.RegionSelectionProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // The other property arrives as an opaque pointer wrapper and is unwrapped with its own
    // getCPtr before the native call.
    csharpapiv3PINVOKE.RegionSelectionProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}
}
