/*
 * Exposes a native property object as an ObjectProperty subtype, with constructors taking a name,
 * optional DataObject value, readOnly and notifyOnChange flags, plus a copying constructor. Each
 * name-taking constructor first builds a temporary native GeoString through a private static
 * helper, hands it to the native constructor, and deletes it in a finally block. The resulting
 * pointer then flows through the IntPtr constructor, which wires up both the derived and base
 * handles. typeString, propertyTypeString and setFrom forward to native code and rethrow pending
 * native exceptions. Dispose releases the native object once, and only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {

public class MeshSharpEdgeGroupSetProperty : ObjectProperty {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The base is constructed from the MeshSharpEdgeGroupSetProperty_SWIGUpcast result, while
  /// swigCPtr keeps the original pointer for this class's own native calls.
  /// </summary>
  public MeshSharpEdgeGroupSetProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshSharpEdgeGroupSetProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(MeshSharpEdgeGroupSetProperty obj) {
    // A null argument becomes a zero handle, which is how the copying constructor can forward a
    // null other to native code.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshSharpEdgeGroupSetProperty() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        // Clearing swigCMemOwn before delete_MeshSharpEdgeGroupSetProperty means any later
        // Dispose, including the finalizer's, skips the delete. The handle is zeroed even when the
        // wrapper did not own the object.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MeshSharpEdgeGroupSetProperty(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// This constructor passes true as cMemoryOwn, so Dispose deletes the native object created here.
  /// </summary>
  public MeshSharpEdgeGroupSetProperty() : this(csharpapiv3PINVOKE.new_MeshSharpEdgeGroupSetProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Because this runs as an argument to this(...), the temporary GeoString is created and freed
  /// before the wrapper exists. The pending-exception check therefore happens afterwards, in the
  /// public constructor.
  /// </summary>
  private static global::System.IntPtr SwigConstructMeshSharpEdgeGroupSetProperty(string name, bool readOnly) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    // For a null or empty name the GeoString is passed to the native constructor just as
    // new_GeoString__SWIG_0 left it, with no text set.
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshSharpEdgeGroupSetProperty__SWIG_1(nameRef, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshSharpEdgeGroupSetProperty(string name, bool readOnly) : this(SwigConstructMeshSharpEdgeGroupSetProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructMeshSharpEdgeGroupSetProperty(string name) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshSharpEdgeGroupSetProperty__SWIG_2(nameRef);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshSharpEdgeGroupSetProperty(string name) : this(SwigConstructMeshSharpEdgeGroupSetProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructMeshSharpEdgeGroupSetProperty(string name, DataObject value, bool readOnly) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshSharpEdgeGroupSetProperty__SWIG_3(nameRef, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  /// <summary>
  /// This overload takes value as a native handle via DataObject.getCPtr, so a null value is passed
  /// as a null pointer.
  /// </summary>
  public MeshSharpEdgeGroupSetProperty(string name, DataObject value, bool readOnly) : this(SwigConstructMeshSharpEdgeGroupSetProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static global::System.IntPtr SwigConstructMeshSharpEdgeGroupSetProperty(string name, DataObject value) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshSharpEdgeGroupSetProperty__SWIG_4(nameRef, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshSharpEdgeGroupSetProperty(string name, DataObject value) : this(SwigConstructMeshSharpEdgeGroupSetProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This helper follows the same name-handling steps as the other helpers and adds notifyOnChange
  /// to the native constructor call.
  /// </summary>
  private static global::System.IntPtr SwigConstructMeshSharpEdgeGroupSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    var nameRef = new global::System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    try {
      return csharpapiv3PINVOKE.new_MeshSharpEdgeGroupSetProperty__SWIG_5(nameRef, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public MeshSharpEdgeGroupSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructMeshSharpEdgeGroupSetProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The copy is made by native code from other's handle, and the new wrapper owns the result.
  /// </summary>
  public MeshSharpEdgeGroupSetProperty(MeshSharpEdgeGroupSetProperty other) : this(csharpapiv3PINVOKE.new_MeshSharpEdgeGroupSetProperty__SWIG_6(MeshSharpEdgeGroupSetProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned string comes from native code. Any pending native exception is thrown before the
  /// string reaches the caller.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.MeshSharpEdgeGroupSetProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.MeshSharpEdgeGroupSetProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from another property through its native handle; there is no return value, so
  /// failure shows up only as a thrown pending exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.MeshSharpEdgeGroupSetProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
