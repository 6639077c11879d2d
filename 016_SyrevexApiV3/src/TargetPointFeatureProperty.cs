/*
 * Wraps a native point feature property and follows the same lifecycle as the line feature
 * wrapper. Public constructors obtain an owned native pointer, and most of them first pass the
 * name through a short-lived native GeoString that a static helper creates and always deletes. The
 * IntPtr constructor hands an upcast pointer to ObjectProperty and stores the derived pointer
 * here. Queries and setFrom call straight into the native object and then rethrow any pending
 * native error. Dispose deletes the object only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {
  using System;
  using System.Runtime.InteropServices;

  public class TargetPointFeatureProperty : ObjectProperty {
    /// <summary>
    /// Derived-type pointer used for every native call in this class; it becomes zero once Dispose
    /// has run.
    /// </summary>
    private HandleRef swigCPtr;

    /// <summary>
    /// cMemoryOwn is forwarded to the base and decides whether Dispose deletes the native object.
    /// Every public constructor here passes true.
    /// </summary>
    public TargetPointFeatureProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.TargetPointFeatureProperty_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    public static HandleRef getCPtr(TargetPointFeatureProperty obj) {
      // Null maps to a zero handle, so a null wrapper can still be passed to native calls as a
      // null pointer.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~TargetPointFeatureProperty() {
      // Finalizer path: performs the same release as an explicit Dispose call.
      Dispose();
    }

    public override void Dispose() {
      // The lock keeps two Dispose calls from both seeing a nonzero handle and deleting the native
      // object twice.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            csharpapiv3PINVOKE.delete_TargetPointFeatureProperty(swigCPtr);
          }
          // Zeroing the handle even when the object is not owned stops later native calls through
          // this wrapper from reaching memory owned elsewhere.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public TargetPointFeatureProperty() : this(csharpapiv3PINVOKE.new_TargetPointFeatureProperty__SWIG_0(), true) {
      // Any error the native constructor left pending is thrown here, after the wrapper already
      // holds the new pointer.
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Runs before the instance exists, so it must be static. The name is copied into a temporary
    /// native GeoString only when it is non-null and non-empty, so null and "" give the same
    /// result.
    /// </summary>
    private static IntPtr SwigConstructTargetPointFeatureProperty(string name, bool readOnly) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetPointFeatureProperty__SWIG_1(swigtmp_name, readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetPointFeatureProperty(string name, bool readOnly) : this(SwigConstructTargetPointFeatureProperty(name, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructTargetPointFeatureProperty(string name) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetPointFeatureProperty__SWIG_2(swigtmp_name);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetPointFeatureProperty(string name) : this(SwigConstructTargetPointFeatureProperty(name), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Like the name-only helper, but value also goes to the native constructor as its DataObject
    /// handle.
    /// </summary>
    private static IntPtr SwigConstructTargetPointFeatureProperty(string name, DataObject value, bool readOnly) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetPointFeatureProperty__SWIG_3(swigtmp_name, DataObject.getCPtr(value), readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetPointFeatureProperty(string name, DataObject value, bool readOnly) : this(SwigConstructTargetPointFeatureProperty(name, value, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructTargetPointFeatureProperty(string name, DataObject value) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetPointFeatureProperty__SWIG_4(swigtmp_name, DataObject.getCPtr(value));
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetPointFeatureProperty(string name, DataObject value) : this(SwigConstructTargetPointFeatureProperty(name, value), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Fullest overload: name, value, readOnly and notifyOnChange all reach the native constructor
    /// in a single call.
    /// </summary>
    private static IntPtr SwigConstructTargetPointFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetPointFeatureProperty__SWIG_5(swigtmp_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetPointFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructTargetPointFeatureProperty(name, value, readOnly, notifyOnChange), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Native copy of other, owned by the new wrapper; getCPtr passes a null other as a zero
    /// handle.
    /// </summary>
    public TargetPointFeatureProperty(TargetPointFeatureProperty other) : this(csharpapiv3PINVOKE.new_TargetPointFeatureProperty__SWIG_6(TargetPointFeatureProperty.getCPtr(other)), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    internal override string typeString() {
      string ret = csharpapiv3PINVOKE.TargetPointFeatureProperty_typeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The returned text comes from the native object, and the pending-error check runs before the
    /// value is returned.
    /// </summary>
    public override string propertyTypeString() {
      string ret = csharpapiv3PINVOKE.TargetPointFeatureProperty_propertyTypeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
      // Copies state from another native property, given as its raw pointer, into this one; any
      // error is rethrown immediately.
      csharpapiv3PINVOKE.TargetPointFeatureProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }
}
