/*
 * Wraps a native sphere-surface property object and exposes it through P/Invoke calls. Each
 * constructor gets a native pointer, either directly or from a helper that builds a temporary
 * native name string and deletes it afterwards. The constructor then stores that pointer in
 * swigCPtr and passes an upcast copy to the base class. Every native call is followed by a check
 * of SWIGPendingException, so errors raised on the native side are rethrown as .NET exceptions.
 * Dispose deletes the native object only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class SphereSurfaceProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object as this derived type; HandleRef keeps the wrapper reachable while
  /// a native call is using it.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the upcast pointer, so base-class native calls see the same object
  /// through its base view; cMemoryOwn decides whether Dispose deletes it.
  /// </summary>
  public SphereSurfaceProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.SphereSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(SphereSurfaceProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
    // code throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases owned native memory when a caller never calls Dispose.
  /// </summary>
  ~SphereSurfaceProperty() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The ownership flag is cleared before the delete, so a repeated or concurrent Dispose
          // cannot delete the same native object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_SphereSurfaceProperty(swigCPtr);
        }
        // The handle is zeroed even when it is not owned, so a second Dispose skips this block and
        // later calls pass a null pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Native memory is already released, so the finalizer no longer needs to run.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public SphereSurfaceProperty() : this(csharpapiv3PINVOKE.new_SphereSurfaceProperty__SWIG_0(), true) {
    // Native failures are queued rather than thrown across the boundary, so each call checks the
    // queue and rethrows here.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null or empty name leaves the native string as it was created, because the copy step is
  /// skipped. The finally block deletes the temporary string whether the native constructor returns
  /// or throws.
  /// </summary>
  private static IntPtr SwigConstructSphereSurfaceProperty(string name, bool readOnly) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_SphereSurfaceProperty__SWIG_1(nameString, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public SphereSurfaceProperty(string name, bool readOnly) : this(SwigConstructSphereSurfaceProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same temporary-string pattern as the helper above, without the readOnly argument.
  /// </summary>
  private static IntPtr SwigConstructSphereSurfaceProperty(string name) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_SphereSurfaceProperty__SWIG_2(nameString);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public SphereSurfaceProperty(string name) : this(SwigConstructSphereSurfaceProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern, also passing the native pointer of value.
  /// </summary>
  private static IntPtr SwigConstructSphereSurfaceProperty(string name, DataObject value, bool readOnly) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_SphereSurfaceProperty__SWIG_3(nameString, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public SphereSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructSphereSurfaceProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSphereSurfaceProperty(string name, DataObject value) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_SphereSurfaceProperty__SWIG_4(nameString, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public SphereSurfaceProperty(string name, DataObject value) : this(SwigConstructSphereSurfaceProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern, with both readOnly and notifyOnChange forwarded to the native constructor.
  /// </summary>
  private static IntPtr SwigConstructSphereSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    HandleRef nameString = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameString, name);
    try {
      return csharpapiv3PINVOKE.new_SphereSurfaceProperty__SWIG_5(nameString, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameString);
    }
  }

  public SphereSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructSphereSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor: a null other reaches the native side as a zero handle through getCPtr.
  /// </summary>
  public SphereSurfaceProperty(SphereSurfaceProperty other) : this(csharpapiv3PINVOKE.new_SphereSurfaceProperty__SWIG_6(SphereSurfaceProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.SphereSurfaceProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.SphereSurfaceProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native side copies state from other; the pending-exception check surfaces any failure,
  /// such as an incompatible property.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.SphereSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
