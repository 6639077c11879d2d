/*
 * Wraps a native fitting-constraint property behind a managed class that holds its pointer in a
 * HandleRef and forwards each operation through csharpapiv3PINVOKE. Every public constructor gets
 * a native pointer and passes it to the pointer constructor with ownership set to true. The
 * constructors that take a name first build a temporary native GeoString from it in a private
 * static helper, then free that string. After each native call the pending-exception flag is
 * checked and its exception is rethrown. Dispose releases the native object at most once and then
 * calls the base Dispose; the finalizer calls the same Dispose.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class FittingConstraintProperty : ObjectProperty {
  /// <summary>
  /// Pointer typed as this class; the base class keeps the upcast form of the same native pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The upcast runs before the base constructor, so the base gets a pointer converted to its own
  /// type while swigCPtr keeps the original. cMemoryOwn decides whether Dispose deletes the native
  /// object.
  /// </summary>
  public FittingConstraintProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FittingConstraintProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(FittingConstraintProperty obj) {
    // Returns a zero handle for null, so a null wrapper reaches native code as a null pointer
    // instead of causing a managed null dereference.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FittingConstraintProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps the finalizer and an explicit Dispose from running this body at the same
    // time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, and the handle is zeroed afterward, so a second
          // Dispose skips the delete: calling Dispose twice frees the native object once.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FittingConstraintProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // After disposal the finalizer has nothing left to do, so it is suppressed.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public FittingConstraintProperty() : this(csharpapiv3PINVOKE.new_FittingConstraintProperty__SWIG_0(), true) {
    // Native constructors report failure through a pending-exception slot rather than by throwing,
    // and this check raises it as a managed exception.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds the native name argument, calls the matching native constructor and returns the pointer
  /// that the public constructor below wraps.
  /// </summary>
  private static IntPtr SwigConstructFittingConstraintProperty(string name, bool readOnly) {
    IntPtr tmpptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, tmpptr_name);
    // A null or empty name skips the setter, so the temporary string is passed exactly as it was
    // created.
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name); }

    try {
      return csharpapiv3PINVOKE.new_FittingConstraintProperty__SWIG_1(swig_name,readOnly);
    } finally {
      // Runs whether the native constructor returns or throws, so the temporary string is freed in
      // both cases.
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  public FittingConstraintProperty(string name, bool readOnly) : this(SwigConstructFittingConstraintProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFittingConstraintProperty(string name) {
    IntPtr tmpptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, tmpptr_name);
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name); }

    try {
      return csharpapiv3PINVOKE.new_FittingConstraintProperty__SWIG_2(swig_name);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  public FittingConstraintProperty(string name) : this(SwigConstructFittingConstraintProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFittingConstraintProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmpptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, tmpptr_name);
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name); }

    try {
      return csharpapiv3PINVOKE.new_FittingConstraintProperty__SWIG_3(swig_name, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  public FittingConstraintProperty(string name, DataObject value, bool readOnly) : this(SwigConstructFittingConstraintProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFittingConstraintProperty(string name, DataObject value) {
    IntPtr tmpptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, tmpptr_name);
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name); }

    try {
      return csharpapiv3PINVOKE.new_FittingConstraintProperty__SWIG_4(swig_name, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  public FittingConstraintProperty(string name, DataObject value) : this(SwigConstructFittingConstraintProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructFittingConstraintProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmpptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef swig_name = new HandleRef(null, tmpptr_name);
    if (!String.IsNullOrEmpty(name)) { csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name); }

    try {
      return csharpapiv3PINVOKE.new_FittingConstraintProperty__SWIG_5(swig_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(swig_name);
    }
  }

  public FittingConstraintProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructFittingConstraintProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null other reaches native code as a zero handle through getCPtr.
  /// </summary>
  public FittingConstraintProperty(FittingConstraintProperty other) : this(csharpapiv3PINVOKE.new_FittingConstraintProperty__SWIG_6(FittingConstraintProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Both type-name queries go to the native object and check for a pending exception before
    // returning.
    string ret = csharpapiv3PINVOKE.FittingConstraintProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.FittingConstraintProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // The other property is passed as a raw IGeoProperty handle rather than as a typed wrapper.
    csharpapiv3PINVOKE.FittingConstraintProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
