/*
 * Wraps a native alignment-constraint property object in a managed class derived from
 * ObjectProperty. The raw pointer is kept in swigCPtr, and the base class receives a pointer to
 * the same object converted to the base type. The public constructors other than the
 * pointer-taking one ask the native library for a new object, take ownership of it, and then
 * rethrow any exception the native side left pending. Name arguments cross over as a temporary
 * native GeoString, which the private helpers delete in a finally block. Dispose deletes the
 * native object at most once, and only when this wrapper owns it, before the base class disposes
 * its own part.
 */
namespace Syrevex.Api.V3 {

public class AlignmentConstraintProperty : ObjectProperty {
  /// <summary>
  /// Raw native pointer, paired with this instance so the wrapper stays reachable while a native
  /// call that uses it runs; Dispose zeroes it.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted to its own type while this class keeps the original;
  /// cMemoryOwn decides whether Dispose deletes the native object, and no pending-exception check
  /// runs on this path.
  /// </summary>
  public AlignmentConstraintProperty(System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.AlignmentConstraintProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static System.Runtime.InteropServices.HandleRef getCPtr(AlignmentConstraintProperty obj) {
    // A null wrapper maps to a zero handle, so passing null through, as the copy constructor can,
    // hands the native side a null pointer.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because every Dispose call suppresses finalization.
  /// </summary>
  ~AlignmentConstraintProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps two Dispose calls on the same instance from both reaching the delete.
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deleting, so a repeated Dispose cannot free the same
          // native object twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_AlignmentConstraintProperty(swigCPtr);
        }
        // With the handle zeroed, later Dispose calls skip this block and getCPtr hands out a zero
        // handle for the disposed wrapper.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      // These steps run even when the handle was already zero, so the base class is disposed on
      // every call.
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The pending-exception check runs only after the chained constructor has stored and claimed the
  /// new pointer.
  /// </summary>
  public AlignmentConstraintProperty() : this(csharpapiv3PINVOKE.new_AlignmentConstraintProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a native GeoString for the name, calls the matching native constructor and returns its
  /// pointer. A null or empty name leaves the string as created. The string is deleted once the
  /// native call returns or throws, so the new object cannot rely on it afterwards.
  /// </summary>
  private static System.IntPtr SwigConstructAlignmentConstraintProperty(string name, bool readOnly) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentConstraintProperty__SWIG_1(p_name, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  /// <summary>
  /// The static helper runs before the chained constructor because the name has to be converted
  /// before any pointer exists to wrap.
  /// </summary>
  public AlignmentConstraintProperty(string name, bool readOnly) : this(SwigConstructAlignmentConstraintProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructAlignmentConstraintProperty(string name) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentConstraintProperty__SWIG_2(p_name);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentConstraintProperty(string name) : this(SwigConstructAlignmentConstraintProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as above, with the DataObject value passed as its native handle next to the name.
  /// </summary>
  private static System.IntPtr SwigConstructAlignmentConstraintProperty(string name, DataObject value, bool readOnly) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentConstraintProperty__SWIG_3(p_name, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentConstraintProperty(string name, DataObject value, bool readOnly) : this(SwigConstructAlignmentConstraintProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructAlignmentConstraintProperty(string name, DataObject value) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentConstraintProperty__SWIG_4(p_name, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentConstraintProperty(string name, DataObject value) : this(SwigConstructAlignmentConstraintProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// notifyOnChange and readOnly are forwarded unchanged; only the name needs conversion.
  /// </summary>
  private static System.IntPtr SwigConstructAlignmentConstraintProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentConstraintProperty__SWIG_5(p_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentConstraintProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructAlignmentConstraintProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies other into a new native object owned by this wrapper; a null other reaches native code
  /// as a zero pointer through getCPtr.
  /// </summary>
  public AlignmentConstraintProperty(AlignmentConstraintProperty other) : this(csharpapiv3PINVOKE.new_AlignmentConstraintProperty__SWIG_6(AlignmentConstraintProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Asks native code for the type name and rethrows any pending native exception before returning
  /// the string.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.AlignmentConstraintProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same pattern as typeString, but for the property-type name, and public.
  /// </summary>
  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.AlignmentConstraintProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The copy is done natively from a property known here only as an opaque pointer wrapper; any
  /// native failure surfaces as the rethrown pending exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.AlignmentConstraintProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
