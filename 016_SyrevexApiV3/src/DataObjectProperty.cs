/*
 * Wraps a native property object whose value is a DataObject and forwards every operation through
 * csharpapiv3PINVOKE. Each public constructor creates the native object, through a static helper
 * when a name string must be marshalled, then chains to the (IntPtr, bool) constructor that stores
 * the pointer. After every native call, an error recorded on the native side is rethrown here as a
 * managed exception. Dispose deletes the native object only when this wrapper owns it, then
 * continues into the base class, which was given the upcast pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class DataObjectProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object as this derived type; it is reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the address converted by DataObjectProperty_SWIGUpcast, while this class
  /// keeps the raw cPtr. cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  public DataObjectProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.DataObjectProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(DataObjectProperty obj) {
    // A null wrapper becomes a zero handle, so native calls get a null pointer instead of the
    // wrapper throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataObjectProperty() {
    // Finalizer path, which reaches the same cleanup as an explicit Dispose.
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps a finalizer call and a user call from deleting the same
    // pointer twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, and the handle is zeroed below. A second
          // Dispose therefore skips this block and only runs GC.SuppressFinalize and base.Dispose.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_DataObjectProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public DataObjectProperty() : this(csharpapiv3PINVOKE.new_DataObjectProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a temporary native GeoString for the name. A null or empty name skips setWCharT and
  /// leaves the string as new_GeoString__SWIG_0 made it. The finally block deletes the temporary
  /// after the native constructor returns or throws.
  /// </summary>
  private static IntPtr SwigConstructDataObjectProperty(string name, bool readOnly) {
    IntPtr swig_ptrTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptrTo_name_h = new HandleRef(null, swig_ptrTo_name);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptrTo_name_h, name);
    try {
      return csharpapiv3PINVOKE.new_DataObjectProperty__SWIG_1(swig_ptrTo_name_h, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptrTo_name_h);
    }
  }

  public DataObjectProperty(string name, bool readOnly) : this(SwigConstructDataObjectProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as above, without the readOnly flag.
  /// </summary>
  private static IntPtr SwigConstructDataObjectProperty(string name) {
    IntPtr swig_ptrTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptrTo_name_h = new HandleRef(null, swig_ptrTo_name);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptrTo_name_h, name);
    try {
      return csharpapiv3PINVOKE.new_DataObjectProperty__SWIG_2(swig_ptrTo_name_h);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptrTo_name_h);
    }
  }

  public DataObjectProperty(string name) : this(SwigConstructDataObjectProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern, also passing the native pointer of the given DataObject.
  /// </summary>
  private static IntPtr SwigConstructDataObjectProperty(string name, DataObject value, bool readOnly) {
    IntPtr swig_ptrTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptrTo_name_h = new HandleRef(null, swig_ptrTo_name);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptrTo_name_h, name);
    try {
      return csharpapiv3PINVOKE.new_DataObjectProperty__SWIG_3(swig_ptrTo_name_h, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptrTo_name_h);
    }
  }

  public DataObjectProperty(string name, DataObject value, bool readOnly) : this(SwigConstructDataObjectProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern with a value but no flags.
  /// </summary>
  private static IntPtr SwigConstructDataObjectProperty(string name, DataObject value) {
    IntPtr swig_ptrTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptrTo_name_h = new HandleRef(null, swig_ptrTo_name);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptrTo_name_h, name);
    try {
      return csharpapiv3PINVOKE.new_DataObjectProperty__SWIG_4(swig_ptrTo_name_h, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptrTo_name_h);
    }
  }

  public DataObjectProperty(string name, DataObject value) : this(SwigConstructDataObjectProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern, with both flags forwarded to the fullest native constructor.
  /// </summary>
  private static IntPtr SwigConstructDataObjectProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swig_ptrTo_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_ptrTo_name_h = new HandleRef(null, swig_ptrTo_name);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_ptrTo_name_h, name);
    try {
      return csharpapiv3PINVOKE.new_DataObjectProperty__SWIG_5(swig_ptrTo_name_h, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_ptrTo_name_h);
    }
  }

  public DataObjectProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructDataObjectProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor. A null other reaches the native side as a zero handle because of getCPtr.
  /// </summary>
  public DataObjectProperty(DataObjectProperty other) : this(csharpapiv3PINVOKE.new_DataObjectProperty__SWIG_6(DataObjectProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // The string comes back already marshalled. The pending check must run before it is returned
    // so that native failures are not lost.
    string ret = csharpapiv3PINVOKE.DataObjectProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.DataObjectProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// other is an opaque wrapper, so only its raw pointer crosses to the native setFrom.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.DataObjectProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
