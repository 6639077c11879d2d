namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A property that meant to store MaterialInfo values from custom python data loaders.
/// </summary>
public class MaterialInfoProperty : ObjectProperty {
  /// <summary>
  /// Handle to the native object at this derived type. The base class receives the pointer
  /// converted by MaterialInfoProperty_SWIGUpcast, and calls specific to this class go through this
  /// field.
  /// </summary>
  private HandleRef swigCPtr;

  /** constructor */
  public MaterialInfoProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.MaterialInfoProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    // A HandleRef keeps this wrapper reachable for the length of each native call, so the
    // finalizer cannot free the object while a call is using it.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /** get the "this" pointer */
  public static HandleRef getCPtr(MaterialInfoProperty obj) {
    // A null wrapper becomes a zero handle instead of throwing, so native code receives a null
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer fallback for wrappers that were never disposed explicitly.
  /// </summary>
  ~MaterialInfoProperty() {
    Dispose();
  }

  /** delete this item */
  public override void Dispose() {
    // The lock serializes concurrent Dispose calls on the same wrapper.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // swigCMemOwn is inherited and not declared here. It is cleared before the native
          // delete, so a repeated Dispose skips the delete, and base.Dispose sees the same cleared
          // flag.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_MaterialInfoProperty(swigCPtr);
        }
        // The handle is zeroed even when this wrapper does not own the memory. Later calls then
        // pass a null pointer instead of a stale one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /** constructor
   \li see description for MaterialInfoProperty(const GeoString&, bool)
   */
  public MaterialInfoProperty() : this(csharpapiv3PINVOKE.new_MaterialInfoProperty__SWIG_0(), true) {
    // Native errors are stored as pending instead of crossing the boundary. This check rethrows
    // them as managed exceptions once the constructor returns.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /** constructor
   \li see description for MaterialInfoProperty(const GeoString&, const GeoString&, const DataObject*, bool, bool)
   */
  private static IntPtr SwigConstructMaterialInfoProperty(string name, bool readOnly) {
    // A temporary native string carries the name. A null or empty name skips the set call and
    // leaves the string as constructed.
    IntPtr __p0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, __p0);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);

    // The finally frees the temporary string whether the native constructor succeeds or fails.
    try {
      return csharpapiv3PINVOKE.new_MaterialInfoProperty__SWIG_1(p0, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }
  /// <summary>
  /// Passing true makes this wrapper the owner, so Dispose deletes the native object.
  /// </summary>
  public MaterialInfoProperty(string name, bool readOnly) : this(SwigConstructMaterialInfoProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /** constructor
   \li see description for MaterialInfoProperty(const GeoString&, bool)
   */
  private static IntPtr SwigConstructMaterialInfoProperty(string name) {
    IntPtr __p0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, __p0);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);

    try {
      return csharpapiv3PINVOKE.new_MaterialInfoProperty__SWIG_2(p0);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }
  public MaterialInfoProperty(string name) : this(SwigConstructMaterialInfoProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /** constructor
  \param name - unique (in scope of parent container (Workspace or other PropertyContainer)) name of property.
  \param value - value to store in this property. Value's ownership will be passed to the property. That means
                     that value will be deleted when property will be deleted. So if you need to use value don't forget
                     to call value.takeOwnership().
  \param readOnly - if property is read only, it cannot be modified from outside, i.e. value of "readOnly" property cannot
                     be changed from API when creating dataflow.

  Property that can contain any DataObject with following limitations:
  \li it copy data object using clone() before storing.
  \li it can be written in tec only as a child of Root. */
  private static IntPtr SwigConstructMaterialInfoProperty(string name, DataObject value, bool readOnly) {
    IntPtr __p0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, __p0);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);

    try {
      // DataObject.getCPtr maps a null value to a zero pointer, so a null value reaches the native
      // constructor rather than failing here.
      return csharpapiv3PINVOKE.new_MaterialInfoProperty__SWIG_3(p0, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }
  public MaterialInfoProperty(string name, DataObject value, bool readOnly) : this(SwigConstructMaterialInfoProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /** constructor
   \li see description for MaterialInfoProperty(const GeoString&, const GeoString&, const DataObject*, bool, bool)
   */
  private static IntPtr SwigConstructMaterialInfoProperty(string name, DataObject value) {
    IntPtr __p0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, __p0);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);

    try {
      return csharpapiv3PINVOKE.new_MaterialInfoProperty__SWIG_4(p0, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }
  public MaterialInfoProperty(string name, DataObject value) : this(SwigConstructMaterialInfoProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /** constructor
   \li see description for MaterialInfoProperty(const GeoString&, const GeoString&, const DataObject*, bool, bool)
   */
  private static IntPtr SwigConstructMaterialInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr __p0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef p0 = new HandleRef(null, __p0);
    if (!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p0, name);

    try {
      return csharpapiv3PINVOKE.new_MaterialInfoProperty__SWIG_5(p0, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p0);
    }
  }
  public MaterialInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructMaterialInfoProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /** copy constructor */
  public MaterialInfoProperty(MaterialInfoProperty other) : this(csharpapiv3PINVOKE.new_MaterialInfoProperty__SWIG_6(MaterialInfoProperty.getCPtr(other)), true) {
    // getCPtr turns a null other into a zero pointer for the native copy constructor. Any error it
    // records is rethrown here.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /** return a string of the derived IGeoObject class name <br><b>let the internal c++ library handle the memory</b> */
  internal override string typeString() {
    // The native result is marshalled into a managed string. Per the method's own comment, the
    // native library handles its memory.
    string ret = csharpapiv3PINVOKE.MaterialInfoProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /** return a string of the derived IProperty class name <br><b>let the internal c++ library handle the memory</b> */
  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.MaterialInfoProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /** copy data from another property */
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.MaterialInfoProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
