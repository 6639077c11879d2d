/*
 * Wraps a native alignment-feature-pair property object in a managed class derived from
 * ObjectProperty. The original native pointer is held in swigCPtr, and the base class is given the
 * same object converted to the base type. The public constructors other than the pointer-taking
 * one create a native object, claim ownership, and rethrow any exception the native layer
 * recorded. A name is passed as a temporary native GeoString that is deleted in a finally block
 * after the native call. Dispose deletes the native object at most once and only when owned, then
 * disposes the base part.
 */
namespace Syrevex.Api.V3 {

public class AlignmentFeaturePairProperty : ObjectProperty {
  /// <summary>
  /// Native pointer tied to this instance so the wrapper is not collected during a native call
  /// using it; zeroed on Dispose.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// Wraps an existing pointer without checking for a pending exception; cMemoryOwn true makes
  /// Dispose delete the object, false leaves it to whoever created it.
  /// </summary>
  public AlignmentFeaturePairProperty(System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.AlignmentFeaturePairProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static System.Runtime.InteropServices.HandleRef getCPtr(AlignmentFeaturePairProperty obj) {
    // Null yields a zero handle instead of dereferencing, so the copy constructor forwards a null
    // source to native code as a null pointer.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reached only when Dispose was never called, since Dispose suppresses finalization on every
  /// call.
  /// </summary>
  ~AlignmentFeaturePairProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Serializes Dispose on this instance so the ownership check and delete cannot interleave.
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the flag first means a second Dispose never deletes the object again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_AlignmentFeaturePairProperty(swigCPtr);
        }
        // After this, getCPtr returns a zero handle and later Dispose calls skip the delete block
        // entirely.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      // Runs whether or not a handle was held, so the base dispose always follows.
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Default native object, owned by this wrapper; the exception check follows the chained
  /// constructor.
  /// </summary>
  public AlignmentFeaturePairProperty() : this(csharpapiv3PINVOKE.new_AlignmentFeaturePairProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Converts the name into a fresh native GeoString, leaving it as created when name is null or
  /// empty. It then returns the pointer from the native constructor. The string is deleted in
  /// finally whether that call returns or throws, so the new object cannot hold onto it.
  /// </summary>
  private static System.IntPtr SwigConstructAlignmentFeaturePairProperty(string name, bool readOnly) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentFeaturePairProperty__SWIG_1(p_name, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  /// <summary>
  /// The helper must run inside the chained call, because the converted name is needed before there
  /// is a pointer to wrap.
  /// </summary>
  public AlignmentFeaturePairProperty(string name, bool readOnly) : this(SwigConstructAlignmentFeaturePairProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructAlignmentFeaturePairProperty(string name) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentFeaturePairProperty__SWIG_2(p_name);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentFeaturePairProperty(string name) : this(SwigConstructAlignmentFeaturePairProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The DataObject value travels as its native handle; the name handling matches the helpers
  /// above.
  /// </summary>
  private static System.IntPtr SwigConstructAlignmentFeaturePairProperty(string name, DataObject value, bool readOnly) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentFeaturePairProperty__SWIG_3(p_name, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentFeaturePairProperty(string name, DataObject value, bool readOnly) : this(SwigConstructAlignmentFeaturePairProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static System.IntPtr SwigConstructAlignmentFeaturePairProperty(string name, DataObject value) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentFeaturePairProperty__SWIG_4(p_name, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentFeaturePairProperty(string name, DataObject value) : this(SwigConstructAlignmentFeaturePairProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// readOnly and notifyOnChange pass straight through; only the name is converted.
  /// </summary>
  private static System.IntPtr SwigConstructAlignmentFeaturePairProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    System.IntPtr p_name_temp = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    System.Runtime.InteropServices.HandleRef p_name = new System.Runtime.InteropServices.HandleRef(null, p_name_temp);
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p_name, name);
    try {
      return csharpapiv3PINVOKE.new_AlignmentFeaturePairProperty__SWIG_5(p_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(p_name);
    }
  }

  public AlignmentFeaturePairProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructAlignmentFeaturePairProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native copy of other, owned here; a null other becomes a zero pointer through getCPtr.
  /// </summary>
  public AlignmentFeaturePairProperty(AlignmentFeaturePairProperty other) : this(csharpapiv3PINVOKE.new_AlignmentFeaturePairProperty__SWIG_6(AlignmentFeaturePairProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native call for the type name; a pending native exception is thrown instead of returning the
  /// string.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.AlignmentFeaturePairProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Public counterpart giving the property-type name, with the same exception rethrow.
  /// </summary>
  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.AlignmentFeaturePairProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from an opaque property pointer wrapper inside native code, then surfaces any
  /// recorded native failure as an exception.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.AlignmentFeaturePairProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
