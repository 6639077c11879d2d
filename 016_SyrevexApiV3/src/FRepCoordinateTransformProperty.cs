/*
 * Gives managed code an owning handle to a native property object, subclassed from ObjectProperty.
 * Every public constructor produces a native pointer and hands it, with ownership set to true, to
 * the pointer constructor. That constructor passes an upcast pointer to the base and keeps the raw
 * one in swigCPtr. Constructors that take a name first build a temporary native GeoString in a
 * static helper and free it once the native constructor returns. After each native call, any
 * pending interop exception is rethrown, and Dispose, called directly or from the finalizer,
 * deletes the native object at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3
{

public class FRepCoordinateTransformProperty : ObjectProperty {
  /// <summary>
  /// Raw native pointer for this derived type, separate from the upcast pointer the base keeps; it
  /// becomes zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  
  /// <summary>
  /// The base receives the upcast pointer because the base view of the native object may sit at
  /// another address; cMemoryOwn decides whether Dispose deletes it.
  /// </summary>
  public FRepCoordinateTransformProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FRepCoordinateTransformProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  public static HandleRef getCPtr(FRepCoordinateTransformProperty obj) {
    // A null wrapper maps to a zero handle, so a null argument can reach native calls without a
    // separate check.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If the caller never disposes, the finalizer routes through Dispose so an owned native object
  /// is still deleted.
  /// </summary>
  ~FRepCoordinateTransformProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serializes Dispose against other threads and the finalizer. A second call finds a
    // zero handle and deletes nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so a re-entrant Dispose cannot delete the
          // same native object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FRepCoordinateTransformProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed only after release, so the finalizer will not run Dispose
      // again.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public FRepCoordinateTransformProperty() : this(csharpapiv3PINVOKE.new_FRepCoordinateTransformProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The string setup needs try/finally, which cannot run ahead of a this(...) chain, so it lives
  /// in a static helper. A null or empty name skips the copy and leaves the freshly created
  /// GeoString as is.
  /// </summary>
  private static IntPtr SwigConstructFRepCoordinateTransformProperty(string name, bool readOnly) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepCoordinateTransformProperty__SWIG_1(swig_string, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  /// <summary>
  /// For new FRepCoordinateTransformProperty("", true), the helper skips setWCharT and passes the
  /// unset GeoString together with true.
  /// </summary>
  public FRepCoordinateTransformProperty(string name, bool readOnly) : this(SwigConstructFRepCoordinateTransformProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepCoordinateTransformProperty(string name) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepCoordinateTransformProperty__SWIG_2(swig_string);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepCoordinateTransformProperty(string name) : this(SwigConstructFRepCoordinateTransformProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepCoordinateTransformProperty(string name, DataObject value, bool readOnly) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepCoordinateTransformProperty__SWIG_3(swig_string, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepCoordinateTransformProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFRepCoordinateTransformProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepCoordinateTransformProperty(string name, DataObject value) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepCoordinateTransformProperty__SWIG_4(swig_string, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepCoordinateTransformProperty(string name, DataObject value) : this(SwigConstructFRepCoordinateTransformProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepCoordinateTransformProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepCoordinateTransformProperty__SWIG_5(swig_string, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepCoordinateTransformProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFRepCoordinateTransformProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null other becomes a zero handle through getCPtr; the new native object is owned by this
  /// wrapper.
  /// </summary>
  public FRepCoordinateTransformProperty(FRepCoordinateTransformProperty other) : this(csharpapiv3PINVOKE.new_FRepCoordinateTransformProperty__SWIG_6(FRepCoordinateTransformProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.FRepCoordinateTransformProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FRepCoordinateTransformProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The argument's pointer is passed to the native setFrom, and a failure surfaces as the rethrown
  /// pending exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.FRepCoordinateTransformProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
