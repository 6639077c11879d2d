/*
 * Wraps a native anchor-position-acquisition-parameters property object so C# code can create,
 * copy, query and release it through P/Invoke calls on csharpapiv3PINVOKE. Each constructor gets a
 * native pointer, hands an upcast copy of it to the ObjectProperty base and keeps the original in
 * swigCPtr for this class's own native calls. Name arguments cross over as a temporary native
 * GeoString that is deleted once the native constructor returns. After every native call the code
 * checks for a pending native exception and rethrows it in C#. Dispose frees the native object
 * only while this wrapper still owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

using System;

    /// <remarks>
    /// <para><B>Description</B>: </para>/// 
    /// A property for AnchorPositionAcquisitionParameters.            <br />/// <br />
    /// <br />
    /// </remarks>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Api")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", MessageId = "Api.V3")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The Spline interface has dispose method defined that frees up the native resources properly.")]
    public class AnchorPositionAcquisitionParametersProperty : ObjectProperty {
  /// <summary>
  /// Native pointer viewed as this derived type; the base keeps its own upcast view of the same
  /// object, and Dispose resets this one to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// When cMemoryOwn is true, Dispose deletes the native object; when false, the wrapper only
  /// borrows it and leaves deletion to the owner.
  /// </summary>
  public AnchorPositionAcquisitionParametersProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.AnchorPositionAcquisitionParametersProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than C#
  /// throwing on obj.swigCPtr.
  /// </summary>
  public static HandleRef getCPtr(AnchorPositionAcquisitionParametersProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~AnchorPositionAcquisitionParametersProperty() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps an explicit Dispose and other locked callers from freeing the
    // native object twice at the same time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The ownership flag is cleared before the delete, so a repeated Dispose sees it as
          // false and never deletes again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_AnchorPositionAcquisitionParametersProperty(swigCPtr);
        }
        // Zeroing the handle makes every later Dispose skip the native block entirely.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      // The base then releases its own upcast handle state.
      base.Dispose();
    }
  }

  /// <summary>
  /// The wrapper owns the new native object; a native failure is recorded as pending and rethrown
  /// here once the object is built.
  /// </summary>
  public AnchorPositionAcquisitionParametersProperty() : this(csharpapiv3PINVOKE.new_AnchorPositionAcquisitionParametersProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null or empty name skips setWCharT, leaving the GeoString as constructed by
  /// new_GeoString__SWIG_0. The finally block deletes the temporary string whether the native
  /// constructor returns or throws, so the string is not leaked.
  /// </summary>
  private static IntPtr SwigConstructAnchorPositionAcquisitionParametersProperty(string name, bool readOnly) {
    IntPtr tmp0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef localNameIn = new HandleRef(null, tmp0);

    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(localNameIn, name);
    }

    try {
      // The returned pointer becomes the owned handle in the chained constructor.
      IntPtr ret = csharpapiv3PINVOKE.new_AnchorPositionAcquisitionParametersProperty__SWIG_1(localNameIn, readOnly);
      return ret;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(localNameIn);
    }

  }

  public AnchorPositionAcquisitionParametersProperty(string name, bool readOnly) : this(SwigConstructAnchorPositionAcquisitionParametersProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same temporary-string handling as the name-and-readOnly overload, calling the native
  /// constructor that takes only a name.
  /// </summary>
  private static IntPtr SwigConstructAnchorPositionAcquisitionParametersProperty(string name) {
    IntPtr tmp0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef localNameIn = new HandleRef(null, tmp0);

    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(localNameIn, name);
    }

    try {
      IntPtr ret = csharpapiv3PINVOKE.new_AnchorPositionAcquisitionParametersProperty__SWIG_2(localNameIn);
      return ret;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(localNameIn);
    }

  }

  public AnchorPositionAcquisitionParametersProperty(string name) : this(SwigConstructAnchorPositionAcquisitionParametersProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Adds an initial DataObject value, passed as its native handle, together with the read-only
  /// flag.
  /// </summary>
  private static IntPtr SwigConstructAnchorPositionAcquisitionParametersProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmp0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef localNameIn = new HandleRef(null, tmp0);

    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(localNameIn, name);
    }

    try {
      IntPtr ret = csharpapiv3PINVOKE.new_AnchorPositionAcquisitionParametersProperty__SWIG_3(localNameIn, DataObject.getCPtr(value), readOnly);
      return ret;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(localNameIn);
    }

  }

  public AnchorPositionAcquisitionParametersProperty(string name, DataObject value, bool readOnly) : this(SwigConstructAnchorPositionAcquisitionParametersProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Name and initial value only; the native constructor picks the read-only setting itself.
  /// </summary>
  private static IntPtr SwigConstructAnchorPositionAcquisitionParametersProperty(string name, DataObject value) {
    IntPtr tmp0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef localNameIn = new HandleRef(null, tmp0);

    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(localNameIn, name);
    }

    try {
      IntPtr ret = csharpapiv3PINVOKE.new_AnchorPositionAcquisitionParametersProperty__SWIG_4(localNameIn, DataObject.getCPtr(value));
      return ret;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(localNameIn);
    }

  }

  public AnchorPositionAcquisitionParametersProperty(string name, DataObject value) : this(SwigConstructAnchorPositionAcquisitionParametersProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fullest overload: name, initial value, read-only flag and change-notification flag, all passed
  /// through to the native constructor.
  /// </summary>
  private static IntPtr SwigConstructAnchorPositionAcquisitionParametersProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmp0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef localNameIn = new HandleRef(null, tmp0);

    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(localNameIn, name);
    }

    try {
      IntPtr ret = csharpapiv3PINVOKE.new_AnchorPositionAcquisitionParametersProperty__SWIG_5(localNameIn, DataObject.getCPtr(value), readOnly, notifyOnChange);
      return ret;
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(localNameIn);
    }

  }

  public AnchorPositionAcquisitionParametersProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructAnchorPositionAcquisitionParametersProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy constructor that builds a new owned native object from other's handle; a null other
  /// passes a zero handle.
  /// </summary>
  public AnchorPositionAcquisitionParametersProperty(AnchorPositionAcquisitionParametersProperty other) : this(csharpapiv3PINVOKE.new_AnchorPositionAcquisitionParametersProperty__SWIG_6(AnchorPositionAcquisitionParametersProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Internal type name reported by the native object; a pending exception is thrown before any
  /// value is returned.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.AnchorPositionAcquisitionParametersProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Public counterpart giving the property's type string from the native side.
  /// </summary>
  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.AnchorPositionAcquisitionParametersProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from another property given as an opaque native pointer; a native failure
  /// surfaces as a C# exception right after the call.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.AnchorPositionAcquisitionParametersProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
