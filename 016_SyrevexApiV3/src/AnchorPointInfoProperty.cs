/*
 * Wraps a native anchor-point-info property behind a managed class derived from ObjectProperty,
 * forwarding construction, type queries and copying through csharpapiv3PINVOKE calls on a stored
 * native handle. Each public constructor gets a native pointer and passes it to the (IntPtr, bool)
 * constructor, which stores it and gives the base an upcast pointer. It then rethrows any pending
 * native exception. Constructors taking a name first copy it into a temporary native GeoString,
 * which is freed once the native constructor returns. Dispose deletes the native object only when
 * this wrapper owns it, then clears the handle and chains to the base.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3
{

public class AnchorPointInfoProperty : ObjectProperty {
  /// <summary>
  /// Pointer to this type's native object, kept apart from the upcast pointer the base holds; it is
  /// set to IntPtr.Zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; the base gets the upcast pointer
  /// so inherited calls reach the ObjectProperty part.
  /// </summary>
  public AnchorPointInfoProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.AnchorPointInfoProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(AnchorPointInfoProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
    // managed code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~AnchorPointInfoProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance stops a finalizer and an explicit Dispose from both deleting the
    // same native object.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete so a repeated Dispose cannot delete twice; a
          // non-owning wrapper just drops its handle.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_AnchorPointInfoProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called even when the handle was already zero, so the base always releases its own pointer.
      base.Dispose();
    }
  }

  public AnchorPointInfoProperty() : this(csharpapiv3PINVOKE.new_AnchorPointInfoProperty__SWIG_0(), true) {
    // Native errors are recorded as pending rather than thrown across the boundary, and are
    // rethrown here once the object exists.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) {
      throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }

  private static IntPtr SwigConstructAnchorPointInfoProperty(string name, bool readOnly) {
      IntPtr temp_ptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef temp_name = new HandleRef(null, temp_ptr_name);
      // A null or empty name leaves the GeoString at its default instead of writing an empty
      // string.
      if(name != null && name.Length > 0)
        {
          csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(temp_name, name);
        }
      try { 
          return csharpapiv3PINVOKE.new_AnchorPointInfoProperty__SWIG_1(temp_name, readOnly);
      }
      finally {
          // The finally frees the temporary GeoString even if the native constructor fails, so the
          // name lives only for this call.
          csharpapiv3PINVOKE.delete_GeoString(temp_name);
      }
  }

  public AnchorPointInfoProperty(string name, bool readOnly) : this(SwigConstructAnchorPointInfoProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) {
      throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }

  private static IntPtr SwigConstructAnchorPointInfoProperty(string name) {
      IntPtr temp_ptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef temp_name = new HandleRef(null, temp_ptr_name);
      if(name != null && name.Length > 0)
        {
          csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(temp_name, name);
        }
      try { 
          // Same name conversion as above; this overload passes only the name.
          return csharpapiv3PINVOKE.new_AnchorPointInfoProperty__SWIG_2(temp_name);
      }
      finally {
          csharpapiv3PINVOKE.delete_GeoString(temp_name);
      }
  }

  public AnchorPointInfoProperty(string name) : this(SwigConstructAnchorPointInfoProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) {
      throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }

  private static IntPtr SwigConstructAnchorPointInfoProperty(string name, DataObject value, bool readOnly) {
      IntPtr temp_ptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef temp_name = new HandleRef(null, temp_ptr_name);
      if(name != null && name.Length > 0)
        {
          csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(temp_name, name);
        }
      try { 
          // DataObject.getCPtr turns a null value into a zero handle.
          return csharpapiv3PINVOKE.new_AnchorPointInfoProperty__SWIG_3(temp_name, DataObject.getCPtr(value), readOnly);
      }
      finally {
          csharpapiv3PINVOKE.delete_GeoString(temp_name);
      }
  }

  public AnchorPointInfoProperty(string name, DataObject value, bool readOnly) : this(SwigConstructAnchorPointInfoProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) {
      throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }

  private static IntPtr SwigConstructAnchorPointInfoProperty(string name, DataObject value) {
      IntPtr temp_ptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef temp_name = new HandleRef(null, temp_ptr_name);
      if(name != null && name.Length > 0)
        {
          csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(temp_name, name);
        }
      try { 
          return csharpapiv3PINVOKE.new_AnchorPointInfoProperty__SWIG_4(temp_name, DataObject.getCPtr(value));
      }
      finally {
          csharpapiv3PINVOKE.delete_GeoString(temp_name);
      }
  }

  public AnchorPointInfoProperty(string name, DataObject value) : this(SwigConstructAnchorPointInfoProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) {
      throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }

  private static IntPtr SwigConstructAnchorPointInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
      IntPtr temp_ptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef temp_name = new HandleRef(null, temp_ptr_name);
      if(name != null && name.Length > 0)
        {
          csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(temp_name, name);
        }
      try { 
          // notifyOnChange is passed through unchanged with the other arguments.
          return csharpapiv3PINVOKE.new_AnchorPointInfoProperty__SWIG_5(temp_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
      }
      finally {
          csharpapiv3PINVOKE.delete_GeoString(temp_name);
      }
  }

  public AnchorPointInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructAnchorPointInfoProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) {
      throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// The native side copies other, and this wrapper owns the copy; a null other is sent as a zero
  /// handle.
  /// </summary>
  public AnchorPointInfoProperty(AnchorPointInfoProperty other) : this(csharpapiv3PINVOKE.new_AnchorPointInfoProperty__SWIG_6(AnchorPointInfoProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) {
      throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }

  internal override string typeString() {
    // Each query asks the native object, then checks for a pending native exception before
    // returning.
    string ret = csharpapiv3PINVOKE.AnchorPointInfoProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.AnchorPointInfoProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Copies state from another property through the native object; its pointer comes from
    // SWIGTYPE_p_IGeoProperty.getCPtr.
    csharpapiv3PINVOKE.AnchorPointInfoProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}
}
