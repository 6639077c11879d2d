/*
 * Wraps a native mesh color material set property so it can be used through the managed property
 * interface. Each constructor builds the native object through P/Invoke, and the wrapper then owns
 * it. Any native error left pending is raised as a managed exception. The wrapper keeps its own
 * handle to the native object, while the base class gets the upcast pointer. Dispose frees the
 * native object only if the wrapper owns it. The public getters forward to protected methods that
 * call native entry points.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class MeshColorMaterialSetProperty : ObjectProperty, IProperty {
  /// <summary>
  /// Handle to this subclass's native object, separate from the upcast pointer held by the base. It
  /// is zeroed on disposal so that a second Dispose skips the delete.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, this wrapper deletes the native object in Dispose.
  /// </summary>
  public MeshColorMaterialSetProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MeshColorMaterialSetProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(MeshColorMaterialSetProperty obj) {
    // A null wrapper yields a zero pointer, so native calls get null rather than a managed
    // exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshColorMaterialSetProperty() {
    // Releases native memory if the caller never disposed the wrapper.
    Dispose();
  }

  public override void Dispose() {
    // Stops an explicit Dispose and other callers from running the release at the same time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete so that no later pass can free the same native
          // object again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MeshColorMaterialSetProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Cleanup is done, so the finalizer has no more work.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
  public override string Name { get { return this.validName(); } }
  public override string TypeString { get { return this.typeString(); } }
  public override bool IsReadOnly { get { return this.readOnly(); } }
  public override bool IsPersistable { get { return this.persistable(); } }
  public override object Value { get { return this.get(); } }
  public override object Max { get { return this.getMax(); } }
  public override object Min { get { return this.getMin(); } }

  /// <summary>
  /// A name that starts with "&lt;" has its angle brackets and spaces removed and its first letter
  /// lowered. For example, "&lt;Mesh Color&gt;" becomes "MeshColor" and then "meshColor". Any other
  /// name is returned unchanged.
  /// </summary>
  protected override string validName() {
    String tmp = this.name();
    if (!tmp.StartsWith("<"))
      return tmp;
    tmp = tmp.Replace("<", String.Empty);
    tmp = tmp.Replace(">", String.Empty);
    tmp = tmp.Replace(" ", String.Empty);
    tmp = char.ToLower(tmp[0]) + tmp.Substring(1);
    return tmp;
  }

  public MeshColorMaterialSetProperty() : this(csharpapiv3PINVOKE.new_MeshColorMaterialSetProperty__SWIG_0(), true) {
    // A native failure is left pending rather than thrown. This check raises it as a managed
    // exception after construction.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Runs before the constructor chain, because the native pointer must exist before the base
  /// constructor. A null or empty name leaves the native string as first created. The finally
  /// deletes the temporary string whether construction returns or throws.
  /// </summary>
  private static System.IntPtr SwigConstructMeshColorMaterialSetProperty(string name, bool readOnly) {
    System.IntPtr cPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, cPtr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_MeshColorMaterialSetProperty__SWIG_1(swig_name, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  /// <summary>
  /// Marks the property read-only or writable when it is created.
  /// </summary>
  public MeshColorMaterialSetProperty(string name, bool readOnly) : this(MeshColorMaterialSetProperty.SwigConstructMeshColorMaterialSetProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructMeshColorMaterialSetProperty(string name) {
    System.IntPtr cPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, cPtr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_MeshColorMaterialSetProperty__SWIG_2(swig_name);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  /// <summary>
  /// Writable state is left to the native default.
  /// </summary>
  public MeshColorMaterialSetProperty(string name) : this(MeshColorMaterialSetProperty.SwigConstructMeshColorMaterialSetProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructMeshColorMaterialSetProperty(string name, DataObject value, bool readOnly) {
    System.IntPtr cPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, cPtr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
    }
    try {
      // The value is passed by its native pointer from DataObject.getCPtr.
      return csharpapiv3PINVOKE.new_MeshColorMaterialSetProperty__SWIG_3(swig_name, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  /// <summary>
  /// Sets both the initial value and read-only state.
  /// </summary>
  public MeshColorMaterialSetProperty(string name, DataObject value, bool readOnly) : this(MeshColorMaterialSetProperty.SwigConstructMeshColorMaterialSetProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructMeshColorMaterialSetProperty(string name, DataObject value) {
    System.IntPtr cPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, cPtr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_MeshColorMaterialSetProperty__SWIG_4(swig_name, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  public MeshColorMaterialSetProperty(string name, DataObject value) : this(MeshColorMaterialSetProperty.SwigConstructMeshColorMaterialSetProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructMeshColorMaterialSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    System.IntPtr cPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, cPtr_name);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
    }
    try {
      // notifyOnChange is passed to the native object along with the value and read-only state.
      return csharpapiv3PINVOKE.new_MeshColorMaterialSetProperty__SWIG_5(swig_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  public MeshColorMaterialSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(MeshColorMaterialSetProperty.SwigConstructMeshColorMaterialSetProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new native object from other's pointer, owned by this wrapper. A null other passes a
  /// zero pointer through getCPtr.
  /// </summary>
  public MeshColorMaterialSetProperty(MeshColorMaterialSetProperty other) : this(csharpapiv3PINVOKE.new_MeshColorMaterialSetProperty__SWIG_6(MeshColorMaterialSetProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Reads the type string from the native object through this wrapper's handle. TypeString
    // returns this value.
    string ret = csharpapiv3PINVOKE.MeshColorMaterialSetProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.MeshColorMaterialSetProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Both sides are passed as native pointers. Any native error is rethrown by the check that
    // follows.
    csharpapiv3PINVOKE.MeshColorMaterialSetProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
