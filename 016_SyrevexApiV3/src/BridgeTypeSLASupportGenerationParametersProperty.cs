/*
 * Wraps a native property object as a managed ObjectProperty. The wrapper keeps its own HandleRef
 * to the native pointer and gives the base class the upcast pointer. Each overload that takes a
 * name first builds a temporary native string, copies the name into it, passes it to a native
 * constructor, and deletes it in a finally block. After every native call, a pending native error
 * is retrieved and thrown as a managed exception. Dispose deletes the native object only when this
 * wrapper owns it, then clears the handle and chains to the base class.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class BridgeTypeSLASupportGenerationParametersProperty : ObjectProperty {
  /// <summary>
  /// Pointer typed as this class, kept apart from the base class's upcast pointer; Dispose sets it
  /// to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; the public constructors below
  /// pass true, so those instances own what they create.
  /// </summary>
  public BridgeTypeSLASupportGenerationParametersProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.BridgeTypeSLASupportGenerationParametersProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls get a null pointer instead of this
  /// method throwing.
  /// </summary>
  public static HandleRef getCPtr(BridgeTypeSLASupportGenerationParametersProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, since Dispose suppresses finalization.
  /// </summary>
  ~BridgeTypeSLASupportGenerationParametersProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Serializes concurrent Dispose calls so the native delete happens at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before the delete, so a repeated Dispose cannot free the
          // same object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_BridgeTypeSLASupportGenerationParametersProperty(swigCPtr);
        }
        // The handle is zeroed even when the object was not owned, so this wrapper no longer
        // refers to it.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BridgeTypeSLASupportGenerationParametersProperty() : this(csharpapiv3PINVOKE.new_BridgeTypeSLASupportGenerationParametersProperty__SWIG_0(), true) {
    // A native error is recorded during the call rather than thrown across it, so it is checked
    // and rethrown here, after construction.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Runs before the chained constructor, because the name must become a native string before the
  /// native constructor can be called.
  /// </summary>
  private static IntPtr SwigConstructBridgeTypeSLASupportGenerationParametersProperty(string name, bool readOnly) {
    IntPtr tmpPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmpsse_name_handle_Ref = new HandleRef(null, tmpPtr_name);
    // A null or empty name leaves the temporary string as new_GeoString__SWIG_0 made it, so both
    // cases reach the native constructor with the same value.
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpsse_name_handle_Ref, name);
    HandleRef handleRef0 = tmpsse_name_handle_Ref;
    // The finally deletes the temporary string whether the native constructor returns or throws.
    try {
      return csharpapiv3PINVOKE.new_BridgeTypeSLASupportGenerationParametersProperty__SWIG_1(handleRef0, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpsse_name_handle_Ref);
    }
  }

  /// <summary>
  /// Ownership is true because the pointer comes from a native constructor called just for this
  /// instance.
  /// </summary>
  public BridgeTypeSLASupportGenerationParametersProperty(string name, bool readOnly) : this(SwigConstructBridgeTypeSLASupportGenerationParametersProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructBridgeTypeSLASupportGenerationParametersProperty(string name) {
    IntPtr tmpPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmpsse_name_handle_Ref = new HandleRef(null, tmpPtr_name);
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpsse_name_handle_Ref, name);
    HandleRef handleRef0 = tmpsse_name_handle_Ref;
    try {
      return csharpapiv3PINVOKE.new_BridgeTypeSLASupportGenerationParametersProperty__SWIG_2(handleRef0);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpsse_name_handle_Ref);
    }
  }

  public BridgeTypeSLASupportGenerationParametersProperty(string name) : this(SwigConstructBridgeTypeSLASupportGenerationParametersProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructBridgeTypeSLASupportGenerationParametersProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmpPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmpsse_name_handle_Ref = new HandleRef(null, tmpPtr_name);
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpsse_name_handle_Ref, name);
    HandleRef handleRef0 = tmpsse_name_handle_Ref;
    try {
      // The value is passed as its native handle through DataObject.getCPtr.
      return csharpapiv3PINVOKE.new_BridgeTypeSLASupportGenerationParametersProperty__SWIG_3(handleRef0, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpsse_name_handle_Ref);
    }
  }

  public BridgeTypeSLASupportGenerationParametersProperty(string name, DataObject value, bool readOnly) : this(SwigConstructBridgeTypeSLASupportGenerationParametersProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructBridgeTypeSLASupportGenerationParametersProperty(string name, DataObject value) {
    IntPtr tmpPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmpsse_name_handle_Ref = new HandleRef(null, tmpPtr_name);
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpsse_name_handle_Ref, name);
    HandleRef handleRef0 = tmpsse_name_handle_Ref;
    try {
      return csharpapiv3PINVOKE.new_BridgeTypeSLASupportGenerationParametersProperty__SWIG_4(handleRef0, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpsse_name_handle_Ref);
    }
  }

  public BridgeTypeSLASupportGenerationParametersProperty(string name, DataObject value) : this(SwigConstructBridgeTypeSLASupportGenerationParametersProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructBridgeTypeSLASupportGenerationParametersProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmpPtr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmpsse_name_handle_Ref = new HandleRef(null, tmpPtr_name);
    if(!string.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpsse_name_handle_Ref, name);
    HandleRef handleRef0 = tmpsse_name_handle_Ref;
    try {
      return csharpapiv3PINVOKE.new_BridgeTypeSLASupportGenerationParametersProperty__SWIG_5(handleRef0, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tmpsse_name_handle_Ref);
    }
  }

  public BridgeTypeSLASupportGenerationParametersProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructBridgeTypeSLASupportGenerationParametersProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates a new native object from other's native handle, which this wrapper owns; a null other
  /// gives a zero pointer, per getCPtr.
  /// </summary>
  public BridgeTypeSLASupportGenerationParametersProperty(BridgeTypeSLASupportGenerationParametersProperty other) : this(csharpapiv3PINVOKE.new_BridgeTypeSLASupportGenerationParametersProperty__SWIG_6(BridgeTypeSLASupportGenerationParametersProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each member call below passes this class's own pointer, not the base's upcast one, and then
  /// checks for a pending native error.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.BridgeTypeSLASupportGenerationParametersProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.BridgeTypeSLASupportGenerationParametersProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The other property is passed through SWIGTYPE_p_IGeoProperty.getCPtr; any native error raised
  /// while copying is thrown after the call.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.BridgeTypeSLASupportGenerationParametersProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
