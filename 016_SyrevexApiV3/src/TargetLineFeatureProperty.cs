/*
 * Wraps a native line feature property so managed code can create, copy, query and release it
 * through calls on csharpapiv3PINVOKE. Each constructor gets a native pointer, either directly or
 * through a static helper that first builds a temporary native string for the name. It then passes
 * that pointer to the IntPtr constructor, which gives the base ObjectProperty an upcast pointer
 * while this class keeps its own. After each native call the code checks for a pending native
 * error and rethrows it. Dispose deletes the native object only while ownership is held, then
 * zeroes the handle and runs the base Dispose.
 */
namespace Syrevex.Api.V3 {
  using System;
  using System.Runtime.InteropServices;

  public class TargetLineFeatureProperty : ObjectProperty {
    /// <summary>
    /// Native pointer seen as this derived type; the base holds the upcast pointer, and Dispose
    /// resets this one to zero after releasing it.
    /// </summary>
    private HandleRef swigCPtr;

    public TargetLineFeatureProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.TargetLineFeatureProperty_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    public static HandleRef getCPtr(TargetLineFeatureProperty obj) {
      // A null wrapper maps to a zero handle, so obj is never dereferenced and the native side
      // receives a null pointer.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~TargetLineFeatureProperty() {
      Dispose();
    }

    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // The ownership flag is cleared before the native delete, and the handle is zeroed
            // afterwards, so a repeated Dispose finds a zero handle and deletes nothing a second
            // time.
            swigCMemOwn = false;
            csharpapiv3PINVOKE.delete_TargetLineFeatureProperty(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // After an explicit Dispose, this stops the finalizer from repeating the work; the base
        // class then runs its own Dispose inside the same lock.
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public TargetLineFeatureProperty() : this(csharpapiv3PINVOKE.new_TargetLineFeatureProperty__SWIG_0(), true) {
      // Native calls report errors by leaving a pending exception rather than throwing; it is
      // rethrown here, after the IntPtr constructor has already stored the owned pointer.
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Static because it runs inside a constructor initializer, before the instance exists. A null
    /// or empty name skips the set call, so both leave the GeoString as new_GeoString__SWIG_0 made
    /// it.
    /// </summary>
    private static IntPtr SwigConstructTargetLineFeatureProperty(string name, bool readOnly) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetLineFeatureProperty__SWIG_1(swigtmp_name, readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetLineFeatureProperty(string name, bool readOnly) : this(SwigConstructTargetLineFeatureProperty(name, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructTargetLineFeatureProperty(string name) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetLineFeatureProperty__SWIG_2(swigtmp_name);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetLineFeatureProperty(string name) : this(SwigConstructTargetLineFeatureProperty(name), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructTargetLineFeatureProperty(string name, DataObject value, bool readOnly) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetLineFeatureProperty__SWIG_3(swigtmp_name, DataObject.getCPtr(value), readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetLineFeatureProperty(string name, DataObject value, bool readOnly) : this(SwigConstructTargetLineFeatureProperty(name, value, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructTargetLineFeatureProperty(string name, DataObject value) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetLineFeatureProperty__SWIG_4(swigtmp_name, DataObject.getCPtr(value));
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetLineFeatureProperty(string name, DataObject value) : this(SwigConstructTargetLineFeatureProperty(name, value), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructTargetLineFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
      IntPtr swigt_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef swigtmp_name = new HandleRef(null, swigt_name);
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigtmp_name, name);
      try {
        return csharpapiv3PINVOKE.new_TargetLineFeatureProperty__SWIG_5(swigtmp_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(swigtmp_name);
      }
    }

    public TargetLineFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructTargetLineFeatureProperty(name, value, readOnly, notifyOnChange), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Copy constructor: the native side builds a new object from other's pointer, and getCPtr
    /// turns a null other into a zero handle. The new wrapper owns the copy.
    /// </summary>
    public TargetLineFeatureProperty(TargetLineFeatureProperty other) : this(csharpapiv3PINVOKE.new_TargetLineFeatureProperty__SWIG_6(TargetLineFeatureProperty.getCPtr(other)), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    internal override string typeString() {
      // The pending-error check runs before ret is returned, so a failed native call surfaces as
      // an exception instead of a value.
      string ret = csharpapiv3PINVOKE.TargetLineFeatureProperty_typeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override string propertyTypeString() {
      string ret = csharpapiv3PINVOKE.TargetLineFeatureProperty_propertyTypeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
      // Overwrites this property from another native property, passed by its raw pointer; any
      // native error is rethrown right after.
      csharpapiv3PINVOKE.TargetLineFeatureProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
  }
}
