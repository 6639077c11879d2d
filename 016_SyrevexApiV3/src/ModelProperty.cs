/*
 * Wraps a native ModelProperty object for C# through calls into csharpapiv3PINVOKE, keeping its
 * own handle next to the upcast handle held by the base class. Each constructor gets a native
 * pointer, either directly or through a SwigConstructModelProperty helper that first builds a
 * temporary native string for the name. It passes that pointer to the pointer constructor with
 * ownership set to true, then rethrows any exception the native side left pending. Instance
 * methods forward to native functions through the stored handle and make the same
 * pending-exception check. Dispose deletes the native object only while this wrapper owns it, then
 * chains to the base Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {
public class ModelProperty : ObjectProperty {
  /// <summary>
  /// Hides the base class's handle of the same name: this one holds the pointer as ModelProperty,
  /// while the base holds the pointer converted by ModelProperty_SWIGUpcast.
  /// </summary>
  private new HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer and the same ownership flag, so both layers refer to one
  /// native object.
  /// </summary>
  public ModelProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ModelProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ModelProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
    // NullReferenceException being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~ModelProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serializes concurrent Dispose calls on the same wrapper.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership before the delete and zeroing the handle afterwards turn any later
          // Dispose into a no-op for this layer.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ModelProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs even when the handle was already zero, so the base layer gets the chance to release
      // its own state.
      base.Dispose();
    }
  }

  public ModelProperty() : this(csharpapiv3PINVOKE.new_ModelProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructModelProperty(string name, bool readOnly) {
    // This native string exists only to carry the name into the native constructor.
    IntPtr swigCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef vscdef0 = new HandleRef(null, swigCPtr);
{
        // A null or empty name skips the set call, so the string stays as its default constructor
        // left it.
        if(name != null && name.Length > 0)
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(vscdef0, name);
    }
// The finally block deletes the temporary string whether the native constructor returns or throws.
try { return csharpapiv3PINVOKE.new_ModelProperty__SWIG_1(vscdef0, readOnly);
} finally { csharpapiv3PINVOKE.delete_GeoString(vscdef0); }
  }

  public ModelProperty(string name, bool readOnly) : this(SwigConstructModelProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructModelProperty(string name) {
    IntPtr swigCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef vscdef0 = new HandleRef(null, swigCPtr);
{
        if(name != null && name.Length > 0)
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(vscdef0, name);
    }
try { return csharpapiv3PINVOKE.new_ModelProperty__SWIG_2(vscdef0);
} finally { csharpapiv3PINVOKE.delete_GeoString(vscdef0); }
  }

  public ModelProperty(string name) : this(SwigConstructModelProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as above; the value is passed as its native pointer through DataObject.getCPtr.
  /// </summary>
  private static IntPtr SwigConstructModelProperty(string name, DataObject value, bool readOnly) {
    IntPtr swigCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef vscdef0 = new HandleRef(null, swigCPtr);
{
        if(name != null && name.Length > 0)
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(vscdef0, name);
    }
try { return csharpapiv3PINVOKE.new_ModelProperty__SWIG_3(vscdef0, DataObject.getCPtr(value), readOnly);
} finally { csharpapiv3PINVOKE.delete_GeoString(vscdef0); }
  }

  public ModelProperty(string name, DataObject value, bool readOnly) : this(SwigConstructModelProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructModelProperty(string name, DataObject value) {
    IntPtr swigCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef vscdef0 = new HandleRef(null, swigCPtr);
{
        if(name != null && name.Length > 0)
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(vscdef0, name);
    }
try { return csharpapiv3PINVOKE.new_ModelProperty__SWIG_4(vscdef0, DataObject.getCPtr(value));
} finally { csharpapiv3PINVOKE.delete_GeoString(vscdef0); }
  }

  public ModelProperty(string name, DataObject value) : this(SwigConstructModelProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructModelProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swigCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef vscdef0 = new HandleRef(null, swigCPtr);
{
        if(name != null && name.Length > 0)
        csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(vscdef0, name);
    }
try { return csharpapiv3PINVOKE.new_ModelProperty__SWIG_5(vscdef0, DataObject.getCPtr(value), readOnly, notifyOnChange);
} finally { csharpapiv3PINVOKE.delete_GeoString(vscdef0); }
  }

  public ModelProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructModelProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies from an existing wrapper's native object; a null argument reaches the native side as a
  /// zero pointer.
  /// </summary>
  public ModelProperty(ModelProperty other) : this(csharpapiv3PINVOKE.new_ModelProperty__SWIG_6(ModelProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.ModelProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.ModelProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Other is passed as its native pointer, and any error from the native side surfaces through the
  /// pending-exception check.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.ModelProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}
}
