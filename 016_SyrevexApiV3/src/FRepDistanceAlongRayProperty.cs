/*
 * Wraps a native property object in a managed class derived from ObjectProperty, following the
 * same ownership scheme. Every constructor produces a native pointer and passes it, marked as
 * owned, to the pointer constructor. That constructor keeps the raw pointer and gives the base an
 * upcast one. Name-taking overloads route through static helpers that create, fill and free a
 * temporary native GeoString around the native constructor call. Each native call is followed by a
 * check that rethrows any exception the interop layer left pending, and Dispose releases the owned
 * native object exactly once.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3
{

public class FRepDistanceAlongRayProperty : ObjectProperty {
  /// <summary>
  /// Holds the derived-type native pointer; IntPtr.Zero marks a disposed wrapper.
  /// </summary>
  private HandleRef swigCPtr;
  
  /// <summary>
  /// The upcast pointer goes to the base, while this class keeps the original for its own native
  /// calls.
  /// </summary>
  public FRepDistanceAlongRayProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FRepDistanceAlongRayProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  public static HandleRef getCPtr(FRepDistanceAlongRayProperty obj) {
    // A null wrapper yields a zero handle rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// This finalizer is the fallback release path when Dispose is never called explicitly.
  /// </summary>
  ~FRepDistanceAlongRayProperty() {
    Dispose();
  }

  public override void Dispose() {
    // A repeated Dispose sees a zero handle and skips deletion. The ownership flag is reset before
    // delete_FRepDistanceAlongRayProperty, so deletion cannot repeat.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FRepDistanceAlongRayProperty(swigCPtr);
        }
        // The handle is cleared even for a non-owned object, so later native calls through this
        // wrapper receive zero.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base then releases its own state.
      base.Dispose();
    }
  }

  public FRepDistanceAlongRayProperty() : this(csharpapiv3PINVOKE.new_FRepDistanceAlongRayProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The helper exists because try/finally cannot precede constructor chaining. The name is copied
  /// into the native string only when it is non-null and non-empty.
  /// </summary>
  private static IntPtr SwigConstructFRepDistanceAlongRayProperty(string name, bool readOnly) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepDistanceAlongRayProperty__SWIG_1(swig_string, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepDistanceAlongRayProperty(string name, bool readOnly) : this(SwigConstructFRepDistanceAlongRayProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepDistanceAlongRayProperty(string name) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepDistanceAlongRayProperty__SWIG_2(swig_string);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  /// <summary>
  /// The name is converted by the helper before the chained constructor stores the resulting
  /// pointer.
  /// </summary>
  public FRepDistanceAlongRayProperty(string name) : this(SwigConstructFRepDistanceAlongRayProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepDistanceAlongRayProperty(string name, DataObject value, bool readOnly) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepDistanceAlongRayProperty__SWIG_3(swig_string, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepDistanceAlongRayProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFRepDistanceAlongRayProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepDistanceAlongRayProperty(string name, DataObject value) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepDistanceAlongRayProperty__SWIG_4(swig_string, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepDistanceAlongRayProperty(string name, DataObject value) : this(SwigConstructFRepDistanceAlongRayProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFRepDistanceAlongRayProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swig_string_pointer = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_string = new HandleRef(null, swig_string_pointer);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_string, name);
    try {
      return csharpapiv3PINVOKE.new_FRepDistanceAlongRayProperty__SWIG_5(swig_string, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_string);
    }
  }

  public FRepDistanceAlongRayProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFRepDistanceAlongRayProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A copy of other is made natively and owned by this wrapper; null other is passed as a zero
  /// handle.
  /// </summary>
  public FRepDistanceAlongRayProperty(FRepDistanceAlongRayProperty other) : this(csharpapiv3PINVOKE.new_FRepDistanceAlongRayProperty__SWIG_6(FRepDistanceAlongRayProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.FRepDistanceAlongRayProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FRepDistanceAlongRayProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The other property's pointer is passed to the native setFrom; native errors are rethrown on
  /// the next line.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.FRepDistanceAlongRayProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
