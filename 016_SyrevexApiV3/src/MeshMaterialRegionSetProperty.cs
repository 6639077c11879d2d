/*
 * Wraps a native material-region-set property object behind the managed ObjectProperty interface
 * and forwards each call through csharpapiv3PINVOKE, using the native handle kept in swigCPtr.
 * Constructors get a native pointer, either directly or through static helpers that copy the name
 * into a temporary native GeoString. The base class receives an upcast form of that pointer, while
 * this class keeps the pointer as it was returned. After each native call, an exception recorded
 * on the native side is rethrown as a managed exception. Dispose frees the native object only when
 * this instance owns it, and the finalizer also calls Dispose.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Class that represents a list of material regions (dictionary) as a property
/// </summary>
public class MeshMaterialRegionSetProperty : ObjectProperty, IProperty {
  /// <summary>
  /// Hides the base handle, so calls made from this class pass this class's own pointer rather than
  /// the upcast one held by the base.
  /// </summary>
  internal new HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; every public constructor below
  /// passes true.
  /// </summary>
  public MeshMaterialRegionSetProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshMaterialRegionSetProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
  /// NullReferenceException being thrown here.
  /// </summary>
  public static HandleRef getCPtr(MeshMaterialRegionSetProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshMaterialRegionSetProperty() {
    Dispose();
  }

  /// <summary>
  /// The lock serializes the finalizer and explicit calls, so the native object is deleted at most
  /// once.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The ownership flag is cleared before deletion, so a repeated Dispose finds swigCPtr
          // already zero and skips the delete.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MeshMaterialRegionSetProperty(swigCPtr);
        }
        // The handle is zeroed even when not owned, which detaches this wrapper from native memory
        // it never freed.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed after cleanup, so the finalizer will not run Dispose again on
      // an object that was disposed explicitly.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override string Name {
    get {
      return validName();
    }
  }

  public override string TypeString {
    get {
      return typeString();
    }
  }

  public override bool IsReadOnly {
    get {
      return readOnly();
    }
  }

  public override bool IsPersistable {
    get {
      return persistable();
    }
  }

  public override object Value {
    get {
      return get();
    }
  }

  public override object Max {
    get {
      return getMax();
    }
  }

  public override object Min {
    get {
      return getMin();
    }
  }

  /// <summary>
  /// Turns a bracketed native name into a camel-case identifier: "&lt;Material Regions&gt;" loses
  /// "&lt;", "&gt;" and spaces to become "MaterialRegions", then its first letter is lowered to
  /// give "materialRegions". At least one character has to remain after stripping, because
  /// tmpName[0] is read.
  /// </summary>
  protected override string validName() {
    string tmpName = name();
    // Names without a leading "<" are returned unchanged, even if they contain spaces.
    if (tmpName.StartsWith("<")) {
      tmpName = tmpName.Replace("<", string.Empty);
      tmpName = tmpName.Replace(">", string.Empty);
      tmpName = tmpName.Replace(" ", string.Empty);
      tmpName = char.ToLower(tmpName[0]) + tmpName.Substring(1);
    }
    return tmpName;
  }

  public MeshMaterialRegionSetProperty() : this(csharpapiv3PINVOKE.new_MeshMaterialRegionSetProperty__SWIG_0(), true) {
    // Each constructor checks for a pending native exception only after the wrapper is built, so a
    // native failure surfaces as a managed exception thrown from the constructor.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds an empty native GeoString and sets its text only when name is neither null nor empty,
  /// so both of those cases reach the native constructor as an empty string.
  /// </summary>
  private static IntPtr SwigConstructMeshMaterialRegionSetProperty(string name, bool readOnly) {
    IntPtr baseptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptr_name = new HandleRef(null, baseptr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptr_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_MeshMaterialRegionSetProperty__SWIG_1(swig_ptr_name, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptr_name);
    }
  }

  public MeshMaterialRegionSetProperty(string name, bool readOnly) : this(SwigConstructMeshMaterialRegionSetProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructMeshMaterialRegionSetProperty(string name) {
    IntPtr baseptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptr_name = new HandleRef(null, baseptr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptr_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_MeshMaterialRegionSetProperty__SWIG_2(swig_ptr_name);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptr_name);
    }
  }

  public MeshMaterialRegionSetProperty(string name) : this(SwigConstructMeshMaterialRegionSetProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructMeshMaterialRegionSetProperty(string name, DataObject value, bool readOnly) {
    IntPtr baseptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptr_name = new HandleRef(null, baseptr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptr_name, name);
    }
    try {
      // A null value is passed as a zero pointer through DataObject.getCPtr.
      return csharpapiv3PINVOKE.new_MeshMaterialRegionSetProperty__SWIG_3(swig_ptr_name, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptr_name);
    }
  }

  public MeshMaterialRegionSetProperty(string name, DataObject value, bool readOnly) : this(SwigConstructMeshMaterialRegionSetProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructMeshMaterialRegionSetProperty(string name, DataObject value) {
    IntPtr baseptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptr_name = new HandleRef(null, baseptr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptr_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_MeshMaterialRegionSetProperty__SWIG_4(swig_ptr_name, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptr_name);
    }
  }

  public MeshMaterialRegionSetProperty(string name, DataObject value) : this(SwigConstructMeshMaterialRegionSetProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructMeshMaterialRegionSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr baseptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptr_name = new HandleRef(null, baseptr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptr_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_MeshMaterialRegionSetProperty__SWIG_5(swig_ptr_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptr_name);
    }
  }

  public MeshMaterialRegionSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructMeshMaterialRegionSetProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies from another wrapper's native object; a null other becomes a zero pointer.
  /// </summary>
  public MeshMaterialRegionSetProperty(MeshMaterialRegionSetProperty other) : this(csharpapiv3PINVOKE.new_MeshMaterialRegionSetProperty__SWIG_6(MeshMaterialRegionSetProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.MeshMaterialRegionSetProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.MeshMaterialRegionSetProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hands the other property's native pointer to the native side, and any native error is rethrown
  /// here as a managed exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.MeshMaterialRegionSetProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
