/*
 * Wraps a native rectangular-slot feature property behind a managed class. It keeps the native
 * pointer in a HandleRef and forwards every call through the csharpapiv3PINVOKE interop layer.
 * Constructors either adopt an existing pointer with an ownership flag or create a new native
 * object. The name-taking overloads first build a temporary native GeoString and delete it in a
 * finally block once the native constructor returns. After each native call, a pending native
 * exception is rethrown on the managed side. Dispose deletes the native object only when this
 * wrapper owns it, then clears the handle.
 */
namespace Syrevex.Api.V3 {

public class RectangularSlotFeatureProperty : ObjectProperty {
  /// <summary>
  /// Pointer as this class sees it; the base class is handed the upcast pointer instead. Set to
  /// zero by Dispose.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast pointer, which may differ from cPtr, while this class keeps cPtr
  /// itself. cMemoryOwn decides whether Dispose deletes the native object.
  /// </summary>
  public RectangularSlotFeatureProperty(System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.RectangularSlotFeatureProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static System.Runtime.InteropServices.HandleRef getCPtr(RectangularSlotFeatureProperty obj) {
    // A null wrapper yields a zero handle, so callers pass a null native pointer instead of
    // hitting a NullReferenceException.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~RectangularSlotFeatureProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps an explicit Dispose and a concurrent caller from deleting the same native
    // object twice; the zero-handle check turns repeat calls into no-ops here.
    lock (this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so a re-entrant Dispose cannot free the
          // native object again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_RectangularSlotFeatureProperty(swigCPtr);
        }
        // The handle is zeroed even when not owned, so the wrapper never keeps pointing at memory
        // it may not outlive.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      // Reached on every call, including repeats, so the base class's own checks decide what
      // happens there.
      base.Dispose();
    }
  }

  public RectangularSlotFeatureProperty() : this(csharpapiv3PINVOKE.new_RectangularSlotFeatureProperty__SWIG_0(), true) {
    // The native constructor reports failure through the pending-exception slot, which is checked
    // after the pointer is already wrapped.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Null and "" both leave the native string empty, because setWCharT is skipped for them. The
  /// caller owns the returned handle and must delete it.
  /// </summary>
  private static System.Runtime.InteropServices.HandleRef CreateNameString(string name) {
    System.Runtime.InteropServices.HandleRef nameRef = new System.Runtime.InteropServices.HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
    }
    return nameRef;
  }

  private static System.IntPtr SwigConstructRectangularSlotFeatureProperty(string name, bool readOnly) {
    System.Runtime.InteropServices.HandleRef nameRef = CreateNameString(name);
    // The finally block frees the temporary name string even when the native constructor call
    // throws.
    try {
      return csharpapiv3PINVOKE.new_RectangularSlotFeatureProperty__SWIG_1(nameRef, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  /// <summary>
  /// The static helper exists because a constructor initializer cannot hold the try/finally
  /// cleanup.
  /// </summary>
  public RectangularSlotFeatureProperty(string name, bool readOnly) : this(SwigConstructRectangularSlotFeatureProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructRectangularSlotFeatureProperty(string name) {
    System.Runtime.InteropServices.HandleRef nameRef = CreateNameString(name);
    try {
      return csharpapiv3PINVOKE.new_RectangularSlotFeatureProperty__SWIG_2(nameRef);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public RectangularSlotFeatureProperty(string name) : this(SwigConstructRectangularSlotFeatureProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructRectangularSlotFeatureProperty(string name, DataObject value, bool readOnly) {
    System.Runtime.InteropServices.HandleRef nameRef = CreateNameString(name);
    try {
      return csharpapiv3PINVOKE.new_RectangularSlotFeatureProperty__SWIG_3(nameRef, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public RectangularSlotFeatureProperty(string name, DataObject value, bool readOnly) : this(SwigConstructRectangularSlotFeatureProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructRectangularSlotFeatureProperty(string name, DataObject value) {
    System.Runtime.InteropServices.HandleRef nameRef = CreateNameString(name);
    try {
      return csharpapiv3PINVOKE.new_RectangularSlotFeatureProperty__SWIG_4(nameRef, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public RectangularSlotFeatureProperty(string name, DataObject value) : this(SwigConstructRectangularSlotFeatureProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructRectangularSlotFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    System.Runtime.InteropServices.HandleRef nameRef = CreateNameString(name);
    try {
      return csharpapiv3PINVOKE.new_RectangularSlotFeatureProperty__SWIG_5(nameRef, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameRef);
    }
  }

  public RectangularSlotFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructRectangularSlotFeatureProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates a new native object from other's pointer and owns it; a null other passes a zero
  /// pointer.
  /// </summary>
  public RectangularSlotFeatureProperty(RectangularSlotFeatureProperty other) : this(csharpapiv3PINVOKE.new_RectangularSlotFeatureProperty__SWIG_6(getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // The pending-exception check comes before the return, so a failing native call throws instead
    // of handing back ret.
    string ret = csharpapiv3PINVOKE.RectangularSlotFeatureProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.RectangularSlotFeatureProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Passes other's raw pointer to the native setFrom on this object, then surfaces any native
    // error.
    csharpapiv3PINVOKE.RectangularSlotFeatureProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
