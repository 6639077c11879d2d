/*
 * Wraps a native texture-set property behind a managed class, keeping its pointer in a HandleRef
 * and sending each call through the csharpapiv3PINVOKE entry points. Each constructor first gets a
 * native pointer, hands the upcast pointer to ObjectProperty, and then rethrows any pending native
 * exception. Constructors that take a name build a temporary native GeoString, copy the name into
 * it, create the property, and free the string in a finally block. Dispose deletes the native
 * object only when this wrapper owns it, clears the handle, and then continues into the base
 * class.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class TextureSetProperty : ObjectProperty {
  /// <summary>
  /// Pointer typed as this class, kept apart from the base's upcast pointer; it is set to zero once
  /// disposed.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast pointer while this class keeps the original, so each level calls its
  /// own native functions with the right type. cMemoryOwn decides whether Dispose deletes the
  /// native object.
  /// </summary>
  public TextureSetProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.TextureSetProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(TextureSetProperty obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer instead of a
    // managed NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Only reached when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~TextureSetProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps two concurrent Dispose calls from both passing the handle
    // check and deleting twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, so a repeated Dispose skips deletion even
          // though it runs again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_TextureSetProperty(swigCPtr);
        }
        // Zeroed even when not owned, so later calls on this wrapper pass a null pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TextureSetProperty() : this(csharpapiv3PINVOKE.new_TextureSetProperty__SWIG_0(), true) {
    // Native failures are recorded rather than thrown across the boundary, so each call checks and
    // rethrows them here.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructTextureSetProperty(string name, bool readOnly) {
    // Temporary native string that carries the name into the native constructor.
    HandleRef nameRef = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    // A null or empty name skips the copy, leaving the GeoString as its default constructor made
    // it.
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name); }
    // The finally frees the temporary string whether creation returns normally or throws.
    try { return csharpapiv3PINVOKE.new_TextureSetProperty__SWIG_1(nameRef, readOnly); }
    finally { csharpapiv3PINVOKE.delete_GeoString(nameRef); }
  }

  public TextureSetProperty(string name, bool readOnly) : this(SwigConstructTextureSetProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructTextureSetProperty(string name) {
    HandleRef nameRef = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name); }
    try { return csharpapiv3PINVOKE.new_TextureSetProperty__SWIG_2(nameRef); }
    finally { csharpapiv3PINVOKE.delete_GeoString(nameRef); }
  }

  public TextureSetProperty(string name) : this(SwigConstructTextureSetProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructTextureSetProperty(string name, DataObject value, bool readOnly) {
    HandleRef nameRef = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name); }
    try { return csharpapiv3PINVOKE.new_TextureSetProperty__SWIG_3(nameRef, DataObject.getCPtr(value), readOnly); }
    finally { csharpapiv3PINVOKE.delete_GeoString(nameRef); }
  }

  public TextureSetProperty(string name, DataObject value, bool readOnly) : this(SwigConstructTextureSetProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructTextureSetProperty(string name, DataObject value) {
    HandleRef nameRef = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name); }
    try { return csharpapiv3PINVOKE.new_TextureSetProperty__SWIG_4(nameRef, DataObject.getCPtr(value)); }
    finally { csharpapiv3PINVOKE.delete_GeoString(nameRef); }
  }

  public TextureSetProperty(string name, DataObject value) : this(SwigConstructTextureSetProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructTextureSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    HandleRef nameRef = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name); }
    try { return csharpapiv3PINVOKE.new_TextureSetProperty__SWIG_5(nameRef, DataObject.getCPtr(value), readOnly, notifyOnChange); }
    finally { csharpapiv3PINVOKE.delete_GeoString(nameRef); }
  }

  public TextureSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructTextureSetProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies from another wrapper's native object; a null other passes a zero handle through
  /// getCPtr.
  /// </summary>
  public TextureSetProperty(TextureSetProperty other) : this(csharpapiv3PINVOKE.new_TextureSetProperty__SWIG_6(TextureSetProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // The exception check comes before the return, so a failed native call never yields a value.
    string ret = csharpapiv3PINVOKE.TextureSetProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.TextureSetProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // other is a separate native handle type, unwrapped with its own getCPtr before the call.
    csharpapiv3PINVOKE.TextureSetProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

} // Syrevex.Api.V3
