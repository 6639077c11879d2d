/*
 * Wraps a native drafted-surface property in a managed class that forwards each call through
 * csharpapiv3PINVOKE using the handle in swigCPtr. Constructors create the native object, either
 * directly or through private static helpers that first copy the name into a temporary native
 * GeoString. Each then passes the resulting pointer to the (IntPtr, bool) constructor, which
 * stores it and gives ObjectProperty an upcast pointer. After each native call, an exception
 * recorded on the native side is rethrown in managed code. Dispose deletes the native object only
 * when this wrapper owns it, then clears the handle and calls the base.
 */
namespace Syrevex.Api.V3 {

public class DraftedSurfaceProperty : ObjectProperty {
  /// <summary>
  /// Holds the pointer at this class's own native type, while the base keeps the upcast one;
  /// HandleRef keeps the wrapper reachable for the length of each native call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, Dispose or the finalizer deletes the native object; when it is false,
  /// the native object is left for its other owner to delete.
  /// </summary>
  public DraftedSurfaceProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.DraftedSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code gets a null pointer instead of the call
  /// failing in managed code.
  /// </summary>
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(DraftedSurfaceProperty obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers wrappers that were never disposed explicitly.
  /// </summary>
  ~DraftedSurfaceProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Clearing the inherited ownership flag before the delete and zeroing the handle afterwards
    // turn any later Dispose into a no-op at this level, so the native delete runs at most once.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_DraftedSurfaceProperty(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // The finalizer has nothing left to release once this has run.
      global::System.GC.SuppressFinalize(this);
      // Lets ObjectProperty release its own upcast handle.
      base.Dispose();
    }
  }
  
  public DraftedSurfaceProperty() : this(csharpapiv3PINVOKE.new_DraftedSurfaceProperty__SWIG_0(), true) {
    // Any native failure during construction is raised here as a managed exception.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// With a null or empty name, the temporary GeoString keeps whatever content its native default
  /// constructor gives it.
  /// </summary>
  private static global::System.IntPtr SwigConstructDraftedSurfaceProperty(string name, bool readOnly) {
    global::System.Runtime.InteropServices.HandleRef nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_DraftedSurfaceProperty__SWIG_1(nameRef, readOnly);
    } finally {
      // Runs whether the native constructor returns or throws, so the temporary string is always
      // deleted.
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public DraftedSurfaceProperty(string name, bool readOnly) : this(SwigConstructDraftedSurfaceProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructDraftedSurfaceProperty(string name) {
    global::System.Runtime.InteropServices.HandleRef nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_DraftedSurfaceProperty__SWIG_2(nameRef);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public DraftedSurfaceProperty(string name) : this(SwigConstructDraftedSurfaceProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructDraftedSurfaceProperty(string name, DataObject value, bool readOnly) {
    global::System.Runtime.InteropServices.HandleRef nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      // The DataObject is passed by its handle through DataObject.getCPtr.
      return csharpapiv3PINVOKE.new_DraftedSurfaceProperty__SWIG_3(nameRef, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public DraftedSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructDraftedSurfaceProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructDraftedSurfaceProperty(string name, DataObject value) {
    global::System.Runtime.InteropServices.HandleRef nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_DraftedSurfaceProperty__SWIG_4(nameRef, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public DraftedSurfaceProperty(string name, DataObject value) : this(SwigConstructDraftedSurfaceProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructDraftedSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    global::System.Runtime.InteropServices.HandleRef nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_DraftedSurfaceProperty__SWIG_5(nameRef, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public DraftedSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructDraftedSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor: getCPtr turns a null other into a zero handle before the native copy runs,
  /// and the new wrapper owns its copy.
  /// </summary>
  public DraftedSurfaceProperty(DraftedSurfaceProperty other) : this(csharpapiv3PINVOKE.new_DraftedSurfaceProperty__SWIG_6(DraftedSurfaceProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // The string comes back already marshalled to managed code, and the pending-exception check
    // runs before it is returned.
    string ret = csharpapiv3PINVOKE.DraftedSurfaceProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.DraftedSurfaceProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// other arrives as an opaque pointer wrapper, and only its raw handle is handed to the native
  /// setFrom.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.DraftedSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
