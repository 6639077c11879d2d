/*
 * Manages a native TargetConstraintProperty object from C#. Each public constructor obtains a
 * native pointer, either directly or through a static SwigConstruct helper that builds a temporary
 * native string for the name, and hands it to the pointer-taking constructor. That constructor
 * keeps the pointer here and passes its upcast form to ObjectProperty. After the native calls, a
 * pending-exception slot is checked so errors raised in native code are rethrown as C# exceptions.
 * Dispose deletes the native object only when this wrapper owns it, and the finalizer falls back
 * to Dispose.
 */
namespace Syrevex.Api.V3 {
 using System;
 using System.Runtime.InteropServices;
 /// <summary>
/// <para>Property for a TargetConstraint</para>
/// </summary>
public class TargetConstraintProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object as this derived type, separate from the upcast pointer the base
  /// receives; Dispose zeroes it.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, Dispose will delete the native object; swigCMemOwn, which holds that
  /// flag, is inherited from the base.
  /// </summary>
  public TargetConstraintProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.TargetConstraintProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument becomes a zero handle here instead of throwing, which the copy constructor
  /// also depends on.
  /// </summary>
  public static HandleRef getCPtr(TargetConstraintProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose has not already suppressed finalization.
  /// </summary>
  ~TargetConstraintProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking the instance makes the check, the ownership clear and the delete one step, so two
    // concurrent Dispose calls cannot both delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is dropped before the delete so this block cannot issue a second delete.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_TargetConstraintProperty(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls skip the delete; a pointer that was not
        // owned is forgotten without being deleted.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Reached on every Dispose call, including repeats; base.Dispose then runs its own cleanup.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TargetConstraintProperty() : this(csharpapiv3PINVOKE.new_TargetConstraintProperty__SWIG_0(), true) {
    // The chained constructor has already stored the pointer with ownership, so this only converts
    // a native error recorded during creation into a C# exception.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static because it runs inside the this(...) initializer before the instance exists; it returns
  /// the new native pointer for the chained constructor to own.
  /// </summary>
  private static IntPtr SwigConstructTargetConstraintProperty(string name, bool readOnly) {
    IntPtr tmpswigCxxString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef
  swigCxxString = new HandleRef(null, tmpswigCxxString);
    // Null and empty names both skip the set call, leaving the native string as
    // new_GeoString__SWIG_0 created it.
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCxxString, name);
    try {
      IntPtr cPtr = csharpapiv3PINVOKE.new_TargetConstraintProperty__SWIG_1(swigCxxString, readOnly);
      return cPtr;
    } finally {
      // The temporary string is deleted whether creation returns or throws; the native property
      // does not take it over.
      csharpapiv3PINVOKE.delete_GeoString(swigCxxString);
    }
  }

  public TargetConstraintProperty(string name, bool readOnly) : this(SwigConstructTargetConstraintProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructTargetConstraintProperty(string name) {
    IntPtr tmpswigCxxString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef
  swigCxxString = new HandleRef(null, tmpswigCxxString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCxxString, name);
    try {
      IntPtr cPtr = csharpapiv3PINVOKE.new_TargetConstraintProperty__SWIG_2(swigCxxString);
      return cPtr;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigCxxString);
    }
  }

  public TargetConstraintProperty(string name) : this(SwigConstructTargetConstraintProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same steps as the name-only helper, also passing the value's handle from DataObject.getCPtr
  /// and the readOnly flag.
  /// </summary>
  private static IntPtr SwigConstructTargetConstraintProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmpswigCxxString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef
  swigCxxString = new HandleRef(null, tmpswigCxxString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCxxString, name);
    try {
      IntPtr cPtr = csharpapiv3PINVOKE.new_TargetConstraintProperty__SWIG_3(swigCxxString, DataObject.getCPtr(value), readOnly);
      return cPtr;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigCxxString);
    }
  }

  public TargetConstraintProperty(string name, DataObject value, bool readOnly) : this(SwigConstructTargetConstraintProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructTargetConstraintProperty(string name, DataObject value) {
    IntPtr tmpswigCxxString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef
  swigCxxString = new HandleRef(null, tmpswigCxxString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCxxString, name);
    try {
      IntPtr cPtr = csharpapiv3PINVOKE.new_TargetConstraintProperty__SWIG_4(swigCxxString, DataObject.getCPtr(value));
      return cPtr;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigCxxString);
    }
  }

  public TargetConstraintProperty(string name, DataObject value) : this(SwigConstructTargetConstraintProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Adds notifyOnChange as a fourth native argument; the temporary string is still freed in
  /// finally.
  /// </summary>
  private static IntPtr SwigConstructTargetConstraintProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmpswigCxxString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef
  swigCxxString = new HandleRef(null, tmpswigCxxString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCxxString, name);
    try {
      IntPtr cPtr = csharpapiv3PINVOKE.new_TargetConstraintProperty__SWIG_5(swigCxxString, DataObject.getCPtr(value), readOnly, notifyOnChange);
      return cPtr;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swigCxxString);
    }
  }

  public TargetConstraintProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructTargetConstraintProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a native copy of other; a null other reaches native code as a zero pointer through
  /// getCPtr.
  /// </summary>
  public TargetConstraintProperty(TargetConstraintProperty other) : this(csharpapiv3PINVOKE.new_TargetConstraintProperty__SWIG_6(TargetConstraintProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Reads the type name from the native object, then rethrows any exception the native side
    // recorded.
    string ret = csharpapiv3PINVOKE.TargetConstraintProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.TargetConstraintProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // Which values get copied from other is decided in native code; this only forwards both
    // handles.
    csharpapiv3PINVOKE.TargetConstraintProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}
}
