/*
 * Wraps a native cylinder surface property object so it can be created, queried and released from
 * managed code through P/Invoke calls. Every constructor obtains a native pointer, passes an
 * upcast copy to the ObjectProperty base and keeps its own typed handle for the calls declared
 * here. Constructors that take a name first build a temporary native string, hand it to the native
 * constructor and delete it in a finally block. After each native call, an exception left pending
 * by the native side is rethrown as a managed exception. Dispose deletes the native object only
 * when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {

public class CylinderSurfaceProperty : ObjectProperty {
  /// <summary>
  /// Handle to the native object under this class's own type; the base class holds the upcast
  /// pointer separately, and HandleRef keeps this wrapper reachable while a native call is using
  /// the pointer.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, Dispose deletes the native object; when false, the native object is
  /// left for its other owner to release.
  /// </summary>
  public CylinderSurfaceProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.CylinderSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of this
  /// method throwing.
  /// </summary>
  public static System.Runtime.InteropServices.HandleRef getCPtr(CylinderSurfaceProperty obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
  
  /// <summary>
  /// Frees owned native memory if the caller never called Dispose.
  /// </summary>
  ~CylinderSurfaceProperty() {
    Dispose();
  }

  /// <summary>
  /// The lock keeps an explicit Dispose and other Dispose calls from deleting the same object twice
  /// at once.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before the delete, so a repeated Dispose never deletes
          // again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_CylinderSurfaceProperty(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip the native branch entirely.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public CylinderSurfaceProperty() : this(csharpapiv3PINVOKE.new_CylinderSurfaceProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native string starts empty and is filled only for a non-empty name, so null and "" both
  /// reach the native constructor as an empty string.
  /// </summary>
  private static global::System.IntPtr SwigConstructCylinderSurfaceProperty(string name, bool readOnly) {
    global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
		System.Runtime.InteropServices.HandleRef tempName__ = new System.Runtime.InteropServices.HandleRef(null, ptr);    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempName__, name);
    try {
    return csharpapiv3PINVOKE.new_CylinderSurfaceProperty__SWIG_1(tempName__, readOnly);
    } finally {
    csharpapiv3PINVOKE.delete_GeoString(tempName__);
    }
  }

  public CylinderSurfaceProperty(string name, bool readOnly) : this(SwigConstructCylinderSurfaceProperty(name, readOnly), true) {
    // A failure recorded by the native constructor surfaces here, after the wrapper has already
    // taken ownership of the returned pointer.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructCylinderSurfaceProperty(string name) {
    global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
		System.Runtime.InteropServices.HandleRef tempName__ = new System.Runtime.InteropServices.HandleRef(null, ptr);    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempName__, name);
    try {
    return csharpapiv3PINVOKE.new_CylinderSurfaceProperty__SWIG_2(tempName__);
    } finally {
    csharpapiv3PINVOKE.delete_GeoString(tempName__);
    }
  }

  public CylinderSurfaceProperty(string name) : this(SwigConstructCylinderSurfaceProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The value is passed by its native handle via DataObject.getCPtr, alongside the temporary name
  /// string.
  /// </summary>
  private static global::System.IntPtr SwigConstructCylinderSurfaceProperty(string name, DataObject value, bool readOnly) {
    global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
		System.Runtime.InteropServices.HandleRef tempName__ = new System.Runtime.InteropServices.HandleRef(null, ptr);    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempName__, name);
    try {
    return csharpapiv3PINVOKE.new_CylinderSurfaceProperty__SWIG_3(tempName__, DataObject.getCPtr(value), readOnly);
    } finally {
    csharpapiv3PINVOKE.delete_GeoString(tempName__);
    }
  }

  public CylinderSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructCylinderSurfaceProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructCylinderSurfaceProperty(string name, DataObject value) {
    global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
		System.Runtime.InteropServices.HandleRef tempName__ = new System.Runtime.InteropServices.HandleRef(null, ptr);    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempName__, name);
    try {
    return csharpapiv3PINVOKE.new_CylinderSurfaceProperty__SWIG_4(tempName__, DataObject.getCPtr(value));
    } finally {
    csharpapiv3PINVOKE.delete_GeoString(tempName__);
    }
  }

  public CylinderSurfaceProperty(string name, DataObject value) : this(SwigConstructCylinderSurfaceProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same sequence as the shorter overloads, with the change-notification flag forwarded to the
  /// native constructor.
  /// </summary>
  private static global::System.IntPtr SwigConstructCylinderSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
		System.Runtime.InteropServices.HandleRef tempName__ = new System.Runtime.InteropServices.HandleRef(null, ptr);    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempName__, name);
    try {
    return csharpapiv3PINVOKE.new_CylinderSurfaceProperty__SWIG_5(tempName__, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
    csharpapiv3PINVOKE.delete_GeoString(tempName__);
    }
  }

  public CylinderSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructCylinderSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new owned native object from other; a null other reaches the native side as a zero
  /// handle through getCPtr.
  /// </summary>
  public CylinderSurfaceProperty(CylinderSurfaceProperty other) : this(csharpapiv3PINVOKE.new_CylinderSurfaceProperty__SWIG_6(CylinderSurfaceProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The pending-exception check runs before the string is returned, so a failed native call throws
  /// instead of returning its result.
  /// </summary>
  internal override string typeString() {
    global::System.String ret = csharpapiv3PINVOKE.CylinderSurfaceProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    global::System.String ret = csharpapiv3PINVOKE.CylinderSurfaceProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Applies the state of another property to this native object; other is passed by its raw native
  /// handle.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.CylinderSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
