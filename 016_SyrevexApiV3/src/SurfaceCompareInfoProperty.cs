/*
 * Wraps a native surface-compare property behind a managed class, forwarding each operation
 * through P/Invoke calls that take the stored native pointer. Each named constructor first builds
 * a temporary native string for the name, calls a native constructor, and then frees that string.
 * The resulting pointer goes through the (IntPtr, bool) constructor, which gives the base class an
 * upcast pointer and keeps the original for this class. After every native call a pending native
 * exception is checked and rethrown as a managed one. Dispose deletes the native object only if
 * this wrapper owns it, and then runs the base cleanup.
 */
namespace Syrevex.Api.V3 {
  public class SurfaceCompareInfoProperty : ObjectProperty {
    private System.Runtime.InteropServices.HandleRef swigCPtr;

    /// <summary>
    /// A null wrapper yields a zero handle, so callers can pass null straight to native functions;
    /// `new` hides the base class's version for this type.
    /// </summary>
    public new static System.Runtime.InteropServices.HandleRef getCPtr(SurfaceCompareInfoProperty obj) {
      return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
    }

    #region auto generated
    public SurfaceCompareInfoProperty() : this(csharpapiv3PINVOKE.new_SurfaceCompareInfoProperty__SWIG_0(), true) {
      // Native code records failures rather than throwing across the interop boundary, so each
      // call is followed by this check to surface the error as a managed exception.
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
    /// <summary>
    /// Runs as the argument of the chained constructor, before any constructor body. A null or
    /// empty name skips setWCharT and leaves the string as new_GeoString__SWIG_0 created it. The
    /// finally deletes the temporary string whether the native constructor returns or throws.
    /// </summary>
    private static System.IntPtr SwigConstructSurfaceCompareInfoProperty(string name, bool readOnly) {
      System.Runtime.InteropServices.HandleRef tmpname = new System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpname, name);
      try {
        return csharpapiv3PINVOKE.new_SurfaceCompareInfoProperty__SWIG_1(tmpname, readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(tmpname);
      }
    }

    public SurfaceCompareInfoProperty(string name, bool readOnly) : this(SwigConstructSurfaceCompareInfoProperty(name, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Same string setup as the overload above, for the native constructor that takes only a name.
    /// </summary>
    private static System.IntPtr SwigConstructSurfaceCompareInfoProperty(string name) {
      System.Runtime.InteropServices.HandleRef tmpname = new System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpname, name);
      try {
        return csharpapiv3PINVOKE.new_SurfaceCompareInfoProperty__SWIG_2(tmpname);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(tmpname);
      }
    }

    public SurfaceCompareInfoProperty(string name) : this(SwigConstructSurfaceCompareInfoProperty(name), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// DataObject.getCPtr turns the managed value into the native pointer that the native
    /// constructor receives.
    /// </summary>
    private static System.IntPtr SwigConstructSurfaceCompareInfoProperty(string name, DataObject value, bool readOnly) {
      System.Runtime.InteropServices.HandleRef tmpname = new System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpname, name);
      try {
        return csharpapiv3PINVOKE.new_SurfaceCompareInfoProperty__SWIG_3(tmpname, DataObject.getCPtr(value), readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(tmpname);
      }
    }

    public SurfaceCompareInfoProperty(string name, DataObject value, bool readOnly) : this(SwigConstructSurfaceCompareInfoProperty(name, value, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static System.IntPtr SwigConstructSurfaceCompareInfoProperty(string name, DataObject value) {
      System.Runtime.InteropServices.HandleRef tmpname = new System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpname, name);
      try {
        return csharpapiv3PINVOKE.new_SurfaceCompareInfoProperty__SWIG_4(tmpname, DataObject.getCPtr(value));
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(tmpname);
      }
    }

    public SurfaceCompareInfoProperty(string name, DataObject value) : this(SwigConstructSurfaceCompareInfoProperty(name, value), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Passes notifyOnChange through to the native constructor along with name, value and readOnly.
    /// </summary>
    private static System.IntPtr SwigConstructSurfaceCompareInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
      System.Runtime.InteropServices.HandleRef tmpname = new System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpname, name);
      try {
        return csharpapiv3PINVOKE.new_SurfaceCompareInfoProperty__SWIG_5(tmpname, DataObject.getCPtr(value), readOnly, notifyOnChange);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(tmpname);
      }
    }

    public SurfaceCompareInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructSurfaceCompareInfoProperty(name, value, readOnly, notifyOnChange), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Copies from the native object behind other; a null other reaches native code as a zero
    /// handle through getCPtr.
    /// </summary>
    public SurfaceCompareInfoProperty(SurfaceCompareInfoProperty other) : this(csharpapiv3PINVOKE.new_SurfaceCompareInfoProperty__SWIG_6(SurfaceCompareInfoProperty.getCPtr(other)), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }
    internal override string typeString() {
      string ret = csharpapiv3PINVOKE.SurfaceCompareInfoProperty_typeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override string propertyTypeString() {
      string ret = csharpapiv3PINVOKE.SurfaceCompareInfoProperty_propertyTypeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Hands other's native pointer to native code, which sets this property from it.
    /// </summary>
    public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
      csharpapiv3PINVOKE.SurfaceCompareInfoProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    #endregion
    /// <summary>
    /// The base class receives the pointer after SurfaceCompareInfoProperty_SWIGUpcast, while this
    /// class keeps the unconverted cPtr, so each class passes its own pointer to its own native
    /// calls. cMemoryOwn set to true makes this wrapper responsible for deleting the native object.
    /// </summary>
    public SurfaceCompareInfoProperty(System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.SurfaceCompareInfoProperty_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    /// <summary>
    /// Frees native memory through Dispose when an undisposed wrapper is collected.
    /// </summary>
    ~SurfaceCompareInfoProperty() {
      Dispose();
    }

    public override void Dispose() {
      // The lock keeps concurrent Dispose calls from both reaching the native delete.
      lock(this) {
        if(swigCPtr.Handle != System.IntPtr.Zero) {
          if (swigCMemOwn) {
            // The flag is cleared before the delete, so a repeated call cannot delete again.
            swigCMemOwn = false;
            csharpapiv3PINVOKE.delete_SurfaceCompareInfoProperty(swigCPtr);
          }
          // A zero handle makes later Dispose calls skip this block.
          swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        }
        // After explicit disposal the finalizer has nothing left to do, so it is suppressed.
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }
  }
}
