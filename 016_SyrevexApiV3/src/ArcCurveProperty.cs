/*
 * Wraps a native ArcCurveProperty object in a managed class that keeps its pointer in a HandleRef
 * and records whether this wrapper owns the native memory. Each constructor gets a native pointer
 * from the interop layer and passes its upcast form to the ObjectProperty base, while this class
 * keeps the derived pointer. After each native call, any exception the native side left pending is
 * thrown. Constructors that take a name first build a temporary native GeoString for it and delete
 * it once the native constructor returns.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class ArcCurveProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object as this derived type, while the base holds the upcast pointer;
  /// Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  
  /// <summary>
  /// When cMemoryOwn is true, Dispose deletes the native object. Otherwise the wrapper only borrows
  /// the pointer and never frees it.
  /// </summary>
  public ArcCurveProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ArcCurveProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls get a null pointer instead of a managed
  /// NullReferenceException.
  /// </summary>
  public static HandleRef getCPtr(ArcCurveProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only for wrappers never disposed explicitly, because Dispose suppresses finalization.
  /// </summary>
  ~ArcCurveProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps an explicit Dispose and other callers from releasing the pointer at the same
    // time. The zero-handle check makes any later call skip the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, so a repeated Dispose cannot free the same
          // native object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ArcCurveProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base wrapper releases its own state after this level has dropped the derived pointer.
      base.Dispose();
    }
  }

  public ArcCurveProperty() : this(csharpapiv3PINVOKE.new_ArcCurveProperty__SWIG_0(), true) {
    // Converts an error recorded by the native constructor into a managed exception thrown from
    // this constructor.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructArcCurveProperty(string name, bool readOnly) {
    IntPtr ptrName = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptrRefName = new HandleRef(null, ptrName);
    // A null or empty name leaves the GeoString as the default-constructed string.
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptrRefName, name);
    }
    try {
      return csharpapiv3PINVOKE.new_ArcCurveProperty__SWIG_1(ptrRefName, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptrRefName);
    }
  }

  public ArcCurveProperty(string name, bool readOnly) : this(SwigConstructArcCurveProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructArcCurveProperty(string name) {
    IntPtr ptrName = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptrRefName = new HandleRef(null, ptrName);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptrRefName, name);
    }
    try {
      return csharpapiv3PINVOKE.new_ArcCurveProperty__SWIG_2(ptrRefName);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptrRefName);
    }
  }

  public ArcCurveProperty(string name) : this(SwigConstructArcCurveProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructArcCurveProperty(string name, DataObject value, bool readOnly) {
    IntPtr ptrName = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptrRefName = new HandleRef(null, ptrName);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptrRefName, name);
    }
    try {
      return csharpapiv3PINVOKE.new_ArcCurveProperty__SWIG_3(ptrRefName, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptrRefName);
    }
  }

  public ArcCurveProperty(string name, DataObject value, bool readOnly) : this(SwigConstructArcCurveProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructArcCurveProperty(string name, DataObject value) {
    IntPtr ptrName = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptrRefName = new HandleRef(null, ptrName);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptrRefName, name);
    }
    try {
      return csharpapiv3PINVOKE.new_ArcCurveProperty__SWIG_4(ptrRefName, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptrRefName);
    }
  }

  public ArcCurveProperty(string name, DataObject value) : this(SwigConstructArcCurveProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructArcCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr ptrName = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef ptrRefName = new HandleRef(null, ptrName);
    if (!String.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(ptrRefName, name);
    }
    try {
      return csharpapiv3PINVOKE.new_ArcCurveProperty__SWIG_5(ptrRefName, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(ptrRefName);
    }
  }

  public ArcCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructArcCurveProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies from another wrapper. A null argument reaches the native copy constructor as a zero
  /// pointer through getCPtr.
  /// </summary>
  public ArcCurveProperty(ArcCurveProperty other) : this(csharpapiv3PINVOKE.new_ArcCurveProperty__SWIG_6(ArcCurveProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Reads the type name from the native object, then checks for a pending native error before
    // returning it.
    string ret = csharpapiv3PINVOKE.ArcCurveProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.ArcCurveProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Takes the source as a raw IGeoProperty handle type rather than a typed wrapper. Its pointer
    // is extracted with getCPtr before the native call.
    csharpapiv3PINVOKE.ArcCurveProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}
}
