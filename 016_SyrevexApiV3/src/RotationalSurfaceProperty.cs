/*
 * Wraps a native rotational-surface property object in a managed ObjectProperty subclass. Each
 * public constructor gets a native pointer, either directly or through a private helper that
 * copies the name into a temporary native string, and passes it to the pointer-taking constructor
 * with ownership set to true. The class keeps its own handle while the base receives an upcast
 * pointer, and Dispose deletes the native object only while this wrapper owns it. After each
 * native call the code rethrows any exception the native side left pending.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

/**
 * \ingroup geodb
 * Represents an object property of type #RotationalSurface
 *
 * @see DataObject
 */
public class RotationalSurfaceProperty : ObjectProperty {
  /// <summary>
  /// Handle to the native object as this derived type. It is separate from the upcast pointer held
  /// by the base and is reset to zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted by RotationalSurfaceProperty_SWIGUpcast, while this class
  /// keeps the unconverted pointer; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  public RotationalSurfaceProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.RotationalSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(RotationalSurfaceProperty obj) {
    // A null wrapper maps to a zero handle, so callers such as the copy constructor pass a null
    // native pointer instead of throwing a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path, which runs Dispose when the wrapper was never disposed explicitly.
  /// </summary>
  ~RotationalSurfaceProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps an explicit Dispose and the finalizer from both reaching the
    // native delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is cleared before the delete call, so a later Dispose cannot reach the
          // delete again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_RotationalSurfaceProperty(swigCPtr);
        }
        // Zeroing the handle makes repeated Dispose calls skip the native branch entirely.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // These two steps run on every Dispose, even when the handle was already cleared.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public RotationalSurfaceProperty() : this(csharpapiv3PINVOKE.new_RotationalSurfaceProperty__SWIG_0(), true) {
    // The pending-error check comes after the wrapper already owns the pointer.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds the native object from a name and a read-only flag and returns the raw pointer that the
  /// owning constructor wraps.
  /// </summary>
  private static IntPtr SwigConstructRotationalSurfaceProperty(string name, bool readOnly) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    // A null or empty name skips the copy, leaving the temporary string as new_GeoString__SWIG_0
    // created it.
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    // The finally block deletes the temporary string whether the native constructor returns or
    // throws, so only the returned pointer outlives the call.
    try {
      retval1 = csharpapiv3PINVOKE.new_RotationalSurfaceProperty__SWIG_1(tempstring1, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  /// <summary>
  /// Example: new RotationalSurfaceProperty("axis", true) runs the helper, wraps its pointer with
  /// ownership true, then rethrows any native error.
  /// </summary>
  public RotationalSurfaceProperty(string name, bool readOnly) : this(SwigConstructRotationalSurfaceProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Uses the same string marshalling as the two-argument helper, but the native overload gets no
  /// read-only flag.
  /// </summary>
  private static IntPtr SwigConstructRotationalSurfaceProperty(string name) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RotationalSurfaceProperty__SWIG_2(tempstring1);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RotationalSurfaceProperty(string name) : this(SwigConstructRotationalSurfaceProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The value goes through DataObject.getCPtr, so a null value reaches native code as a zero
  /// pointer.
  /// </summary>
  private static IntPtr SwigConstructRotationalSurfaceProperty(string name, DataObject value, bool readOnly) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RotationalSurfaceProperty__SWIG_3(tempstring1, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RotationalSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructRotationalSurfaceProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRotationalSurfaceProperty(string name, DataObject value) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RotationalSurfaceProperty__SWIG_4(tempstring1, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RotationalSurfaceProperty(string name, DataObject value) : this(SwigConstructRotationalSurfaceProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four-argument form also forwards notifyOnChange unchanged to the native constructor.
  /// </summary>
  private static IntPtr SwigConstructRotationalSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RotationalSurfaceProperty__SWIG_5(tempstring1, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RotationalSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructRotationalSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The copy is made on the native side, and the new wrapper owns the resulting object apart from
  /// other.
  /// </summary>
  public RotationalSurfaceProperty(RotationalSurfaceProperty other) : this(csharpapiv3PINVOKE.new_RotationalSurfaceProperty__SWIG_6(RotationalSurfaceProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // This reads through swigCPtr, so a call after Dispose passes a zero handle.
    string ret = csharpapiv3PINVOKE.RotationalSurfaceProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.RotationalSurfaceProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// other is unwrapped with its own getCPtr before the native call; any native failure surfaces as
  /// the retrieved pending exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.RotationalSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
