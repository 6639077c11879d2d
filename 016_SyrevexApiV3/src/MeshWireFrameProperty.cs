/*
 * Exposes a native property object as an ObjectProperty subtype, with constructor overloads
 * combining a name, an optional DataObject value, and readOnly and notifyOnChange flags, plus a
 * copying constructor. Every name-taking overload goes through a private static helper. The helper
 * wraps the name in a short-lived native GeoString, calls the native constructor, and frees the
 * string in a finally block, then feeds the new pointer into the IntPtr constructor. Remaining
 * members forward to csharpapiv3PINVOKE and rethrow pending native exceptions. Dispose deletes the
 * native object only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {

public class MeshWireFrameProperty : ObjectProperty {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// swigCPtr keeps the pointer as given, while the base class receives the
  /// MeshWireFrameProperty_SWIGUpcast result of it.
  /// </summary>
  public MeshWireFrameProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshWireFrameProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(MeshWireFrameProperty obj) {
    // Null maps to a zero handle, so a null wrapper passed to native code arrives as a null
    // pointer rather than throwing here.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshWireFrameProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking serializes explicit disposal against the finalizer. Only a call that still sees
    // swigCMemOwn true calls delete_MeshWireFrameProperty, and it clears the flag first, so the
    // native object is freed at most once.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MeshWireFrameProperty(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // The base Dispose is still called when swigCPtr is already zero, so the base can release
      // its own reference on repeated calls.
      base.Dispose();
    }
  }

  public MeshWireFrameProperty() : this(csharpapiv3PINVOKE.new_MeshWireFrameProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The helper is static because it must produce the native pointer before this(...) can run. Any
  /// pending native exception is checked later, in the public constructor.
  /// </summary>
  private static global::System.IntPtr SwigConstructMeshWireFrameProperty(string name, bool readOnly) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    // Text is set only for a non-null, non-empty name; otherwise the GeoString stays as
    // new_GeoString__SWIG_0 created it.
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshWireFrameProperty__SWIG_1(nameRef, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshWireFrameProperty(string name, bool readOnly) : this(SwigConstructMeshWireFrameProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructMeshWireFrameProperty(string name) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshWireFrameProperty__SWIG_2(nameRef);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshWireFrameProperty(string name) : this(SwigConstructMeshWireFrameProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructMeshWireFrameProperty(string name, DataObject value, bool readOnly) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshWireFrameProperty__SWIG_3(nameRef, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  /// <summary>
  /// value crosses as a native handle from DataObject.getCPtr; passing null sends a null pointer to
  /// the native constructor.
  /// </summary>
  public MeshWireFrameProperty(string name, DataObject value, bool readOnly) : this(SwigConstructMeshWireFrameProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructMeshWireFrameProperty(string name, DataObject value) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshWireFrameProperty__SWIG_4(nameRef, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshWireFrameProperty(string name, DataObject value) : this(SwigConstructMeshWireFrameProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This helper follows the same steps as the other helpers, with notifyOnChange passed through as
  /// a fourth argument.
  /// </summary>
  private static global::System.IntPtr SwigConstructMeshWireFrameProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshWireFrameProperty__SWIG_5(nameRef, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshWireFrameProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructMeshWireFrameProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native code builds the copy from other's handle, and the wrapper takes ownership of it by
  /// passing true.
  /// </summary>
  public MeshWireFrameProperty(MeshWireFrameProperty other) : this(csharpapiv3PINVOKE.new_MeshWireFrameProperty__SWIG_6(MeshWireFrameProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.MeshWireFrameProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both string queries return the native result only after checking that no native exception is
  /// pending.
  /// </summary>
  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.MeshWireFrameProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Applies another property's state through its native handle; since the method returns nothing,
  /// a failure is reported only as a thrown pending exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.MeshWireFrameProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
