/*
 * Wraps a native SLASupportParamProperty object so that managed code can create it, copy it, query
 * its type strings, assign it from another property and release it. Every public constructor
 * obtains a native pointer first. It then chains to the IntPtr constructor, which stores that
 * pointer here and passes an upcast pointer to ObjectProperty. After each native call, a pending
 * exception is checked and rethrown in managed code. Dispose frees the native object only while
 * this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class SLASupportParamProperty : ObjectProperty {
  /// <summary>
  /// Raw pointer to this object at this class's level; the base class holds its own upcast copy.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; the public constructors below
  /// pass true.
  /// </summary>
  public SLASupportParamProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.SLASupportParamProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(SLASupportParamProperty obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer rather than a
    // NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SLASupportParamProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The ownership flag is cleared before the delete call, and the handle is zeroed after it. A
    // second Dispose, for example from the finalizer after an explicit call, therefore skips the
    // native delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_SLASupportParamProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      // Runs even when the handle was already zero, so the base class always gets its own release
      // step.
      base.Dispose();
    }
  }

  public SLASupportParamProperty() : this(csharpapiv3PINVOKE.new_SLASupportParamProperty__SWIG_0(), true) {
    // Native failures are queued rather than thrown across the boundary, so they are checked and
    // raised here once construction returns.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSLASupportParamProperty(string name, bool readOnly) {
    // The name is converted through a temporary native GeoString. Null and empty names skip the
    // setter and leave the string as created.
    IntPtr p_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p_name_h = new HandleRef(null, p_name);
    if (!System.String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name_h, name);


    // The finally block frees the temporary GeoString after the native constructor returns,
    // whether or not that call fails.
    try {
    return csharpapiv3PINVOKE.new_SLASupportParamProperty__SWIG_1(p_name_h, readOnly);
  } finally {
          csharpapiv3PINVOKE.delete_GeoString(p_name_h);
        }
}

  public SLASupportParamProperty(string name, bool readOnly) : this(SwigConstructSLASupportParamProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same name-conversion pattern as above, but the overload passes only the name to the native
  /// constructor.
  /// </summary>
  private static IntPtr SwigConstructSLASupportParamProperty(string name) {
    IntPtr p_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p_name_h = new HandleRef(null, p_name);
    if (!System.String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name_h, name);


    try {
    return csharpapiv3PINVOKE.new_SLASupportParamProperty__SWIG_2(p_name_h);
  } finally {
          csharpapiv3PINVOKE.delete_GeoString(p_name_h);
        }
}

  public SLASupportParamProperty(string name) : this(SwigConstructSLASupportParamProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSLASupportParamProperty(string name, DataObject value, bool readOnly) {
    IntPtr p_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p_name_h = new HandleRef(null, p_name);
    if (!System.String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name_h, name);


    try {
    // The value is passed as its native handle through DataObject.getCPtr; this wrapper keeps no
    // managed reference to it.
    return csharpapiv3PINVOKE.new_SLASupportParamProperty__SWIG_3(p_name_h, DataObject.getCPtr(value), readOnly);
  } finally {
          csharpapiv3PINVOKE.delete_GeoString(p_name_h);
        }
}

  public SLASupportParamProperty(string name, DataObject value, bool readOnly) : this(SwigConstructSLASupportParamProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructSLASupportParamProperty(string name, DataObject value) {
    IntPtr p_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p_name_h = new HandleRef(null, p_name);
    if (!System.String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name_h, name);


    try {
    return csharpapiv3PINVOKE.new_SLASupportParamProperty__SWIG_4(p_name_h, DataObject.getCPtr(value));
  } finally {
          csharpapiv3PINVOKE.delete_GeoString(p_name_h);
        }
}

  public SLASupportParamProperty(string name, DataObject value) : this(SwigConstructSLASupportParamProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This is the fullest overload, forwarding readOnly and notifyOnChange together with the name
  /// and value.
  /// </summary>
  private static IntPtr SwigConstructSLASupportParamProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr p_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p_name_h = new HandleRef(null, p_name);
    if (!System.String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name_h, name);


    try {
    return csharpapiv3PINVOKE.new_SLASupportParamProperty__SWIG_5(p_name_h, DataObject.getCPtr(value), readOnly, notifyOnChange);
  } finally {
          csharpapiv3PINVOKE.delete_GeoString(p_name_h);
        }
}

  public SLASupportParamProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructSLASupportParamProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The copy is built from the other wrapper's native pointer, and the new wrapper owns the
  /// result. A null argument sends a zero handle, per getCPtr.
  /// </summary>
  public SLASupportParamProperty(SLASupportParamProperty other) : this(csharpapiv3PINVOKE.new_SLASupportParamProperty__SWIG_6(SLASupportParamProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // The string comes back from the native side; any pending exception is raised before it is
    // returned.
    string ret = csharpapiv3PINVOKE.SLASupportParamProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.SLASupportParamProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Assignment happens entirely on the native side, using the other property's raw pointer.
    csharpapiv3PINVOKE.SLASupportParamProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
