/*
 * Wraps a native document property object in a managed class that keeps its own handle next to the
 * upcast handle held by the base class. Each constructor gets a native pointer, either directly or
 * through a static helper. The helper builds a temporary native string from the name, passes it to
 * the native constructor, and deletes the string afterwards. After every native call, a pending
 * native exception is rethrown on the managed side. Dispose deletes the native object only when
 * this wrapper owns it, then clears the handle and chains to the base Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 { 

public class DocumentProperty : ObjectProperty {
  /// <summary>
  /// Hides the base field; this holds the original pointer for calls specific to this type, while
  /// the base keeps the upcast pointer.
  /// </summary>
  private new HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; every public constructor here
  /// passes true.
  /// </summary>
  public DocumentProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.DocumentProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(DocumentProperty obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
    // managed NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DocumentProperty() {
    // The finalizer only reaches this call if Dispose has not already run, because Dispose
    // suppresses finalization.
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps two Dispose calls, for example from user code and the
    // finalizer, from deleting at once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, and the handle is zeroed afterwards, so a
          // repeated Dispose skips both steps.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_DocumentProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base Dispose still runs when this handle is already zero, so the base can release its
      // own handle.
      base.Dispose();
    }
  }

  public DocumentProperty() : this(csharpapiv3PINVOKE.new_DocumentProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructDocumentProperty(string name, bool readOnly) {
    // A null or empty name leaves the new native string unset, so both cases reach the native
    // constructor as the same default string.
    IntPtr tmp_ = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef HR_name = new HandleRef(null, tmp_);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(HR_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_DocumentProperty__SWIG_1(HR_name, readOnly);
    } finally {
      // The finally block frees the temporary string whether the native constructor returns or
      // throws.
      csharpapiv3PINVOKE.delete_GeoString(HR_name); 
    }
  }

  /// <summary>
  /// The helper runs inside the this(...) call, so the native pointer exists before the base class
  /// is built from it.
  /// </summary>
  public DocumentProperty(string name, bool readOnly) : this(SwigConstructDocumentProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructDocumentProperty(string name) {
    IntPtr tmp_ = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef HR_name = new HandleRef(null, tmp_);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(HR_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_DocumentProperty__SWIG_2(HR_name);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(HR_name); 
    }
  }

  public DocumentProperty(string name) : this(SwigConstructDocumentProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructDocumentProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmp_ = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef HR_name = new HandleRef(null, tmp_);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(HR_name, name);
    }
    try {
      // getCPtr turns a null value into a zero pointer rather than throwing.
      return csharpapiv3PINVOKE.new_DocumentProperty__SWIG_3(HR_name, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(HR_name); 
    }
  }

  public DocumentProperty(string name, DataObject value, bool readOnly) : this(SwigConstructDocumentProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructDocumentProperty(string name, DataObject value) {
    IntPtr tmp_ = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef HR_name = new HandleRef(null, tmp_);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(HR_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_DocumentProperty__SWIG_4(HR_name, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(HR_name); 
    }
  }

  public DocumentProperty(string name, DataObject value) : this(SwigConstructDocumentProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructDocumentProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmp_ = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef HR_name = new HandleRef(null, tmp_);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(HR_name, name);
    }
    try {
      return csharpapiv3PINVOKE.new_DocumentProperty__SWIG_5(HR_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(HR_name); 
    }
  }

  public DocumentProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructDocumentProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor; a null other reaches the native side as a zero pointer through getCPtr.
  /// </summary>
  public DocumentProperty(DocumentProperty other) : this(csharpapiv3PINVOKE.new_DocumentProperty__SWIG_6(DocumentProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Uses this type's own handle rather than the base's upcast one.
    string ret = csharpapiv3PINVOKE.DocumentProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.DocumentProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.DocumentProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
