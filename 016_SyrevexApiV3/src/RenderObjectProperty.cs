/*
 * Wraps a native render object property so managed code can create, copy, query and release it.
 * Every constructor gets a native pointer from a csharpapiv3PINVOKE call and passes it on with
 * ownership set to true, so this wrapper deletes the native object when disposed. A name is handed
 * over through a temporary native GeoString that is created before the native constructor and
 * deleted after it. After each native call, an exception the native side left pending is retrieved
 * and rethrown in managed code.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class RenderObjectProperty : ObjectProperty {
  /// <summary>
  /// Holds the pointer typed as this class, while the base class keeps the upcast pointer; the
  /// HandleRef keeps this wrapper reachable while a native call is using the pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by RenderObjectProperty_SWIGUpcast, and this class
  /// keeps the raw pointer; cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  public RenderObjectProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.RenderObjectProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(RenderObjectProperty obj) {
    // A null wrapper yields a zero handle, so native calls receive a null pointer rather than a
    // managed exception being thrown here.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers wrappers that were never disposed explicitly.
  /// </summary>
  ~RenderObjectProperty() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zeroed handle makes repeated Dispose calls skip the native delete.
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, so a second path through this block cannot
          // delete the same native object again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_RenderObjectProperty(swigCPtr);
        }
        // The handle is zeroed even when this wrapper does not own the object, so getCPtr
        // afterwards returns a zero handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // The base then releases its own view of the same native object.
      base.Dispose();
    }
  }

  public RenderObjectProperty() : this(csharpapiv3PINVOKE.new_RenderObjectProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public RenderObjectProperty(string name, bool readOnly) : this(SwigConstructRenderObjectProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null or empty name leaves the GeoString in the state set by new_GeoString__SWIG_0. The
  /// finally block deletes the temporary string even when the native constructor throws, so only
  /// the constructed object's pointer escapes.
  /// </summary>
  private static IntPtr SwigConstructRenderObjectProperty(string name, bool readOnly) {
    IntPtr swig_tmpstrtype0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_tmpstrname0 = new HandleRef(null, swig_tmpstrtype0);
    if(!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_tmpstrname0, name);
    }
    try {
      return csharpapiv3PINVOKE.new_RenderObjectProperty__SWIG_1(swig_tmpstrname0, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_tmpstrname0);
    }
}

  public RenderObjectProperty(string name) : this(SwigConstructRenderObjectProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRenderObjectProperty(string name) {
    IntPtr swig_tmpstrtype1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_tmpstrname1 = new HandleRef(null, swig_tmpstrtype1);
    if(!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_tmpstrname1, name);
    }
    try {
      return csharpapiv3PINVOKE.new_RenderObjectProperty__SWIG_2(swig_tmpstrname1);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_tmpstrname1);
    }
}

  public RenderObjectProperty(string name, DataObject value, bool readOnly) : this(SwigConstructRenderObjectProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRenderObjectProperty(string name, DataObject value, bool readOnly) {
    IntPtr swig_tmpstrtype2 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_tmpstrname2 = new HandleRef(null, swig_tmpstrtype2);
    if(!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_tmpstrname2, name);
    }
    try {
      // A null value reaches the native constructor as a zero pointer through DataObject.getCPtr.
      return csharpapiv3PINVOKE.new_RenderObjectProperty__SWIG_3(swig_tmpstrname2, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_tmpstrname2);
    }
}

  public RenderObjectProperty(string name, DataObject value) : this(SwigConstructRenderObjectProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRenderObjectProperty(string name, DataObject value) {
    IntPtr swig_tmpstrtype3 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_tmpstrname3 = new HandleRef(null, swig_tmpstrtype3);
    if(!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_tmpstrname3, name);
    }
    try {
      return csharpapiv3PINVOKE.new_RenderObjectProperty__SWIG_4(swig_tmpstrname3, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_tmpstrname3);
    }
}

  public RenderObjectProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructRenderObjectProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRenderObjectProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr swig_tmpstrtype4 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_tmpstrname4 = new HandleRef(null, swig_tmpstrtype4);
    if(!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_tmpstrname4, name);
    }
    try {
      return csharpapiv3PINVOKE.new_RenderObjectProperty__SWIG_5(swig_tmpstrname4, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_tmpstrname4);
    }
}

  /// <summary>
  /// Builds a separate native object from other, and this wrapper owns it; a null other reaches the
  /// native side as a zero pointer.
  /// </summary>
  public RenderObjectProperty(RenderObjectProperty other) : this(csharpapiv3PINVOKE.new_RenderObjectProperty__SWIG_6(RenderObjectProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned string comes from the native object, and a pending native exception is raised
  /// before it is returned.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.RenderObjectProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.RenderObjectProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Copies the state of other into this native object through its raw IGeoProperty pointer.
    csharpapiv3PINVOKE.RenderObjectProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
