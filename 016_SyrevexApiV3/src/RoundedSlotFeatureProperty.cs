/*
 * Wraps a native rounded-slot feature property object behind the ObjectProperty base so it can be
 * handled like other object properties. Construction takes two routes. Overloads with a name first
 * build a temporary native string in a private helper, create the native object, free the string,
 * and return the pointer; the others call native code directly. Either way the pointer reaches the
 * IntPtr constructor with ownership true, which stores it and gives the base an upcast copy. The
 * native object stays alive until Dispose or the finalizer releases it, and each native call is
 * followed by a pending-exception check.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

/**
 * \ingroup geodb
 * Represents an object property of type #RoundedSlot
 *
 * @see DataObject
 */
public class RoundedSlotFeatureProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object seen as this derived type; Dispose sets it to zero once released.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cPtr is stored unchanged here, while the base receives
  /// RoundedSlotFeatureProperty_SWIGUpcast(cPtr); passing false for cMemoryOwn leaves deletion to
  /// whoever owns the native object.
  /// </summary>
  public RoundedSlotFeatureProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.RoundedSlotFeatureProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(RoundedSlotFeatureProperty obj) {
    // Static so it can unwrap a null reference, returning a zero handle in that case.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose never suppressed finalization for this instance.
  /// </summary>
  ~RoundedSlotFeatureProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Dispose can be entered from the finalizer thread and from user code, and the lock serialises
    // both paths.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The flag is cleared before delete_RoundedSlotFeatureProperty, which prevents a second
          // delete of the same native object.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_RoundedSlotFeatureProperty(swigCPtr);
        }
        // A cleared handle is what later calls test, so a second Dispose does nothing native.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base is disposed after this class has released its own handle.
      base.Dispose();
    }
  }

  public RoundedSlotFeatureProperty() : this(csharpapiv3PINVOKE.new_RoundedSlotFeatureProperty__SWIG_0(), true) {
    // A native failure is rethrown only once the pointer is already owned by this wrapper.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a raw native pointer; the temporary string never leaves this method.
  /// </summary>
  private static IntPtr SwigConstructRoundedSlotFeatureProperty(string name, bool readOnly) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    // Both null and "" skip the copy, so native code receives the string exactly as
    // new_GeoString__SWIG_0 made it.
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    // The try/finally frees the temporary string even when the native constructor throws.
    try {
      retval1 = csharpapiv3PINVOKE.new_RoundedSlotFeatureProperty__SWIG_1(tempstring1, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  /// <summary>
  /// Example: new RoundedSlotFeatureProperty("slot", false) builds the native object through the
  /// helper, then this constructor owns it.
  /// </summary>
  public RoundedSlotFeatureProperty(string name, bool readOnly) : this(SwigConstructRoundedSlotFeatureProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This is the name-only variant, and the native overload chooses the read-only default.
  /// </summary>
  private static IntPtr SwigConstructRoundedSlotFeatureProperty(string name) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RoundedSlotFeatureProperty__SWIG_2(tempstring1);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RoundedSlotFeatureProperty(string name) : this(SwigConstructRoundedSlotFeatureProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// DataObject.getCPtr turns a null value into a zero pointer instead of throwing.
  /// </summary>
  private static IntPtr SwigConstructRoundedSlotFeatureProperty(string name, DataObject value, bool readOnly) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RoundedSlotFeatureProperty__SWIG_3(tempstring1, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RoundedSlotFeatureProperty(string name, DataObject value, bool readOnly) : this(SwigConstructRoundedSlotFeatureProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the three-argument helper without the read-only flag.
  /// </summary>
  private static IntPtr SwigConstructRoundedSlotFeatureProperty(string name, DataObject value) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RoundedSlotFeatureProperty__SWIG_4(tempstring1, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RoundedSlotFeatureProperty(string name, DataObject value) : this(SwigConstructRoundedSlotFeatureProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// notifyOnChange is passed through unchanged after name, value and readOnly.
  /// </summary>
  private static IntPtr SwigConstructRoundedSlotFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr retval1;
    IntPtr tempstr1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tempstring1 = new HandleRef(null, tempstr1);
    if(name != null && name.Length != 0) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempstring1, name);
    }
    try {
      retval1 = csharpapiv3PINVOKE.new_RoundedSlotFeatureProperty__SWIG_5(tempstring1, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(tempstring1);
    }
    return retval1;
  }

  public RoundedSlotFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructRoundedSlotFeatureProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null other reaches native code as a zero pointer through getCPtr.
  /// </summary>
  public RoundedSlotFeatureProperty(RoundedSlotFeatureProperty other) : this(csharpapiv3PINVOKE.new_RoundedSlotFeatureProperty__SWIG_6(RoundedSlotFeatureProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // After Dispose, swigCPtr is zero and native code gets a null pointer.
    string ret = csharpapiv3PINVOKE.RoundedSlotFeatureProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The result comes from native code and is returned after the pending-exception check.
  /// </summary>
  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.RoundedSlotFeatureProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Copies the other property's state on the native side through the unwrapped pointer.
    csharpapiv3PINVOKE.RoundedSlotFeatureProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
