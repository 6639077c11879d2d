/*
 * Wraps native geometry objects for managed callers. Each class holds a HandleRef to its native
 * counterpart, forwards every call through csharpapiv3PINVOKE, and releases the native object in
 * Dispose or the finalizer. Each constructor and method first makes the native call, then checks
 * SWIGPendingException and rethrows in managed code any exception recorded during that call. The
 * operation classes expose their settings as typed properties over string-keyed entries of the
 * base indexer, so a caller sets properties and then calls run.
 * EvaluateOptimalPrintDirectionInfoProperty instead builds a named property object from a name, an
 * optional DataObject value and flags.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;
/// <summary>
/// Managed handle for a native property object. Its constructors differ only in which native
/// overload they call and which of name, value, readOnly and notifyOnChange they pass on.
/// </summary>
public class EvaluateOptimalPrintDirectionInfoProperty : ObjectProperty {
  /// <summary>
  /// This class's own view of the native pointer, kept apart from the upcast pointer handed to the
  /// base. Dispose sets it to zero so that later calls see an empty handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Wraps an existing native pointer. The base receives the upcast form of cPtr while this class
  /// stores cPtr itself, and cMemoryOwn decides whether Dispose deletes the native object. Each
  /// public constructor below passes true.
  /// </summary>
  public EvaluateOptimalPrintDirectionInfoProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.EvaluateOptimalPrintDirectionInfoProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives the native handle to pass into native calls. A null object yields a zero handle instead
  /// of throwing, so a null argument reaches native code as a zero pointer.
  /// </summary>
  public static HandleRef getCPtr(EvaluateOptimalPrintDirectionInfoProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: it runs Dispose so that an undisposed wrapper still frees its native object
  /// when it owns it.
  /// </summary>
  ~EvaluateOptimalPrintDirectionInfoProperty() {
    Dispose();
  }

  /// <summary>
  /// Releases the native object under a lock on this instance, and is safe to repeat. The native
  /// delete runs only when the handle is nonzero and this wrapper owns the memory. Because
  /// swigCMemOwn is cleared before the delete and the handle is zeroed after it, a second call
  /// (from user code or the finalizer) skips the delete. The base Dispose still runs on every call.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_EvaluateOptimalPrintDirectionInfoProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // After an explicit Dispose the finalizer has nothing left to do, so it is taken off the
      // finalization queue.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Default construction: this wrapper owns the new native object, then rethrows any exception the
  /// native constructor left pending.
  /// </summary>
  public EvaluateOptimalPrintDirectionInfoProperty() : this(csharpapiv3PINVOKE.new_EvaluateOptimalPrintDirectionInfoProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Turns name into a temporary native string for the matching constructor. It runs as the
  /// argument of this(...), so it finishes before the wrapping constructor body. A null or empty
  /// name skips the setter and leaves the temporary string as newly created.
  /// </summary>
  private static IntPtr SwigConstructEvaluateOptimalPrintDirectionInfoProperty(string name, bool readOnly) {
    IntPtr tmp1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp2 = new HandleRef(null, tmp1);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp2, name);
    }
    // The finally deletes the temporary string on both the normal and the throwing path, so each
    // helper call creates and frees exactly one native string.
    try {
      return csharpapiv3PINVOKE.new_EvaluateOptimalPrintDirectionInfoProperty__SWIG_1(tmp2, readOnly);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp2);
    }
  }

  public EvaluateOptimalPrintDirectionInfoProperty(string name, bool readOnly) : this(SwigConstructEvaluateOptimalPrintDirectionInfoProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as the helper above, but only the name reaches the native overload, with no
  /// readOnly flag.
  /// </summary>
  private static IntPtr SwigConstructEvaluateOptimalPrintDirectionInfoProperty(string name) {
    IntPtr tmp1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp2 = new HandleRef(null, tmp1);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp2, name);
    }
    try {
      return csharpapiv3PINVOKE.new_EvaluateOptimalPrintDirectionInfoProperty__SWIG_2(tmp2);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp2);
    }
  }

  public EvaluateOptimalPrintDirectionInfoProperty(string name) : this(SwigConstructEvaluateOptimalPrintDirectionInfoProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Adds a DataObject value, passed as the native handle that DataObject.getCPtr returns for it.
  /// </summary>
  private static IntPtr SwigConstructEvaluateOptimalPrintDirectionInfoProperty(string name, DataObject value, bool readOnly) {
    IntPtr tmp1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp2 = new HandleRef(null, tmp1);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp2, name);
    }
    try {
      return csharpapiv3PINVOKE.new_EvaluateOptimalPrintDirectionInfoProperty__SWIG_3(tmp2, DataObject.getCPtr(value), readOnly);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp2);
    }
  }

  public EvaluateOptimalPrintDirectionInfoProperty(string name, DataObject value, bool readOnly) : this(SwigConstructEvaluateOptimalPrintDirectionInfoProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Name and value only; the native overload receives no flags.
  /// </summary>
  private static IntPtr SwigConstructEvaluateOptimalPrintDirectionInfoProperty(string name, DataObject value) {
    IntPtr tmp1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp2 = new HandleRef(null, tmp1);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp2, name);
    }
    try {
      return csharpapiv3PINVOKE.new_EvaluateOptimalPrintDirectionInfoProperty__SWIG_4(tmp2, DataObject.getCPtr(value));
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp2);
    }
  }

  public EvaluateOptimalPrintDirectionInfoProperty(string name, DataObject value) : this(SwigConstructEvaluateOptimalPrintDirectionInfoProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The fullest overload, which passes name, value, readOnly and notifyOnChange together.
  /// </summary>
  private static IntPtr SwigConstructEvaluateOptimalPrintDirectionInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr tmp1 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef tmp2 = new HandleRef(null, tmp1);
    if (!string.IsNullOrEmpty(name)) {
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp2, name);
    }
    try {
      return csharpapiv3PINVOKE.new_EvaluateOptimalPrintDirectionInfoProperty__SWIG_5(tmp2, DataObject.getCPtr(value), readOnly, notifyOnChange);
    }
    finally {
      csharpapiv3PINVOKE.delete_GeoString(tmp2);
    }
  }

  public EvaluateOptimalPrintDirectionInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructEvaluateOptimalPrintDirectionInfoProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copy construction: the native side is given other's handle, and this wrapper takes ownership
  /// of the pointer it returns, whatever other's ownership flag is. A null other arrives as a zero
  /// handle from getCPtr.
  /// </summary>
  public EvaluateOptimalPrintDirectionInfoProperty(EvaluateOptimalPrintDirectionInfoProperty other) : this(csharpapiv3PINVOKE.new_EvaluateOptimalPrintDirectionInfoProperty__SWIG_6(EvaluateOptimalPrintDirectionInfoProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the string the native object reports. The pending-exception check comes before the
  /// return, so a failed native call never yields ret.
  /// </summary>
  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.EvaluateOptimalPrintDirectionInfoProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.EvaluateOptimalPrintDirectionInfoProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies state from another property given as an opaque native pointer. Ownership of other does
  /// not change here.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.EvaluateOptimalPrintDirectionInfoProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

/// <summary>
/// Mesh-group operation configured through Mesh, Rows and the two selection properties before run.
/// Each property only reads and writes a base-indexer entry under the key it names.
/// </summary>
[AutoGenerated(Class="ExpandSelection", Namespace="mesh")]
public class ExpandSelection : SelectionModifyBase {
  private HandleRef swigCPtr;

  public ExpandSelection(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ExpandSelection_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ExpandSelection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExpandSelection() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ExpandSelection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The getter casts the stored entry. An entry of any other type makes the cast throw instead of
  /// returning null.
  /// </summary>
  public Mesh Mesh {
      get {
              return (Mesh)this["mesh"];
      }
      set {
              this["mesh"] = value;
      }
  }

  /// <summary>
  /// Set boxes the int with (object) and get unboxes it. The stored entry must therefore be a boxed
  /// int exactly: a boxed long or double, or a null entry, makes the getter throw.
  /// </summary>
  public int Rows {
      get {
              return (int)this["rows"];
      }
      set {
              this["rows"] = (object)value;
      }
  }

  public TriangleSelection TriSelection {
      get {
              return (TriangleSelection)this["triSelection"];
      }
      set {
              this["triSelection"] = value;
      }
  }

  public EdgeSelection EdgeSelection {
      get {
              return (EdgeSelection)this["edgeSelection"];
      }
      set {
              this["edgeSelection"] = value;
      }
  }

  /// <summary>
  /// Creates an owned native operation without a mesh. The Mesh overload below hands m's native
  /// handle to the native constructor.
  /// </summary>
  public ExpandSelection() : this(csharpapiv3PINVOKE.new_ExpandSelection__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public ExpandSelection(Mesh m) : this(csharpapiv3PINVOKE.new_ExpandSelection__SWIG_1(Mesh.getCPtr(m)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Runs the native operation through this class's own pointer, then rethrows any exception it
  /// left pending.
  /// </summary>
  public override void run() {
    csharpapiv3PINVOKE.ExpandSelection_run(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Type-level identifier that needs no instance. The second argument, false, is the ownership
  /// flag in this file's own constructors, so disposing the returned wrapper is not meant to delete
  /// the native id.
  /// </summary>
  public static SWIGTYPE_p_GeoID clsID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelection_clsID(), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance-level counterpart of clsID, read through this object's native pointer. It is virtual,
  /// so a derived wrapper can report its own id.
  /// </summary>
  public virtual SWIGTYPE_p_GeoID getClassID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelection_getClassID(swigCPtr), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

/// <summary>
/// Surfacing-group operation configured through Mesh or Msh, Selection and CreaseAngle before run.
/// It has only a parameterless constructor, so the mesh must be supplied through a property.
/// </summary>
[AutoGenerated(Class="ExpandSelectionByCreaseAngle", Namespace="surfacing")]
public class ExpandSelectionByCreaseAngle : SurfacingModify {
  private HandleRef swigCPtr;

  public ExpandSelectionByCreaseAngle(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ExpandSelectionByCreaseAngle_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ExpandSelectionByCreaseAngle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExpandSelectionByCreaseAngle() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ExpandSelectionByCreaseAngle(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Msh and Mesh both use the "mesh" key, so they are one entry: setting either one changes what
  /// the other returns.
  /// </summary>
  public Mesh Msh {
      get {
              return (Mesh)this["mesh"];
      }
      set {
              this["mesh"] = value;
      }
  }

  public TriangleSelection Selection {
      get {
              return (TriangleSelection)this["selection"];
      }
      set {
              this["selection"] = value;
      }
  }

  public Mesh Mesh {
      get {
              return (Mesh)this["mesh"];
      }
      set {
              this["mesh"] = value;
      }
  }

  /// <summary>
  /// Stored as a boxed double. If the entry holds a boxed int or float, the unboxing cast in the
  /// getter throws rather than converting.
  /// </summary>
  public double CreaseAngle {
      get {
              return (double)this["creaseAngle"];
      }
      set {
              this["creaseAngle"] = (object)value;
      }
  }

  public ExpandSelectionByCreaseAngle() : this(csharpapiv3PINVOKE.new_ExpandSelectionByCreaseAngle(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public override void run() {
    csharpapiv3PINVOKE.ExpandSelectionByCreaseAngle_run(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public static SWIGTYPE_p_GeoID clsID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelectionByCreaseAngle_clsID(), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SWIGTYPE_p_GeoID getClassID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelectionByCreaseAngle_getClassID(swigCPtr), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

/// <summary>
/// Surfacing-group operation. Unlike the other expand classes, Selection and Mesh here are typed as
/// DataObject, so any DataObject can be stored and read back through them.
/// </summary>
[AutoGenerated(Class="ExpandSelectionByCurvature", Namespace="surfacing")]
public class ExpandSelectionByCurvature : SurfacingModify {
  private HandleRef swigCPtr;

  public ExpandSelectionByCurvature(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ExpandSelectionByCurvature_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ExpandSelectionByCurvature obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExpandSelectionByCurvature() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ExpandSelectionByCurvature(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public DataObject Selection {
      get {
              return (DataObject)this["selection"];
      }
      set {
              this["selection"] = value;
      }
  }

  public DataObject Mesh {
      get {
              return (DataObject)this["mesh"];
      }
      set {
              this["mesh"] = value;
      }
  }

  /// <summary>
  /// MaxFoldAngle and MinFoldMagnitudeRatio are both boxed doubles, and each getter needs its entry
  /// to hold a double exactly.
  /// </summary>
  public double MaxFoldAngle {
      get {
              return (double)this["maxFoldAngle"];
      }
      set {
              this["maxFoldAngle"] = (object)value;
      }
  }

  public double MinFoldMagnitudeRatio {
      get {
              return (double)this["minFoldMagnitudeRatio"];
      }
      set {
              this["minFoldMagnitudeRatio"] = (object)value;
      }
  }

  /// <summary>
  /// The getter casts the stored entry to IList&lt;Vector3D&gt;. Any other stored collection type
  /// makes the cast throw.
  /// </summary>
  public System.Collections.Generic.IList<Vector3D> FoldValues {
      get {
              return (System.Collections.Generic.IList<Vector3D>)this["foldValues"];
      }
      set {
              this["foldValues"] = value;
      }
  }

  /// <summary>
  /// The only constructor, so the mesh and selection are always set through properties before run.
  /// </summary>
  public ExpandSelectionByCurvature() : this(csharpapiv3PINVOKE.new_ExpandSelectionByCurvature(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public override void run() {
    csharpapiv3PINVOKE.ExpandSelectionByCurvature_run(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public static SWIGTYPE_p_GeoID clsID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelectionByCurvature_clsID(), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SWIGTYPE_p_GeoID getClassID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelectionByCurvature_getClassID(swigCPtr), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

/// <summary>
/// Same shape as ExpandSelection, with a double Distance in place of the int Rows. It also has
/// triSelection and edgeSelection entries and an optional mesh at construction.
/// </summary>
[AutoGenerated(Class="ExpandSelectionByDistance", Namespace="mesh")]
public class ExpandSelectionByDistance : SelectionModifyBase {
  private HandleRef swigCPtr;

  public ExpandSelectionByDistance(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ExpandSelectionByDistance_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ExpandSelectionByDistance obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExpandSelectionByDistance() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ExpandSelectionByDistance(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Mesh Mesh {
      get {
              return (Mesh)this["mesh"];
      }
      set {
              this["mesh"] = value;
      }
  }

  /// <summary>
  /// Boxed double: the getter's unboxing needs a double in the entry, not an int.
  /// </summary>
  public double Distance {
      get {
              return (double)this["distance"];
      }
      set {
              this["distance"] = (object)value;
      }
  }

  public TriangleSelection TriSelection {
      get {
              return (TriangleSelection)this["triSelection"];
      }
      set {
              this["triSelection"] = value;
      }
  }

  public EdgeSelection EdgeSelection {
      get {
              return (EdgeSelection)this["edgeSelection"];
      }
      set {
              this["edgeSelection"] = value;
      }
  }

  public ExpandSelectionByDistance() : this(csharpapiv3PINVOKE.new_ExpandSelectionByDistance__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands m's native handle to the native constructor, which binds the operation to that mesh from
  /// the start.
  /// </summary>
  public ExpandSelectionByDistance(Mesh m) : this(csharpapiv3PINVOKE.new_ExpandSelectionByDistance__SWIG_1(Mesh.getCPtr(m)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Runs the native operation, then rethrows any exception it left pending.
  /// </summary>
  public override void run() {
    csharpapiv3PINVOKE.ExpandSelectionByDistance_run(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same identifier pattern as the other classes: a static id, and the returned wrapper is created
  /// with false as its second argument.
  /// </summary>
  public static SWIGTYPE_p_GeoID clsID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelectionByDistance_clsID(), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SWIGTYPE_p_GeoID getClassID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExpandSelectionByDistance_getClassID(swigCPtr), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

/// <summary>
/// Mesh-modify operation configured with Filename, Units, ExportColor, ExportTexCoords and a
/// ProblemTriSelection entry, then run.
/// </summary>
[AutoGenerated(Class="ExportCMB", Namespace="mesh")]
public class ExportCMB : MeshModify {
  private HandleRef swigCPtr;

  public ExportCMB(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ExportCMB_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ExportCMB obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExportCMB() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ExportCMB(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Typed view of the "problemTriSelection" entry, which the setter can also replace.
  /// </summary>
  public TriangleSelection ProblemTriSelection {
      get {
              return (TriangleSelection)this["problemTriSelection"];
      }
      set {
              this["problemTriSelection"] = value;
      }
  }

  /// <summary>
  /// Units and Filename hold strings, so no boxing takes place. A null entry reads back as null
  /// instead of throwing, unlike the bool getters below.
  /// </summary>
  public string Units {
      get {
              return (string)this["units"];
      }
      set {
              this["units"] = value;
      }
  }

  public string Filename {
      get {
              return (string)this["filename"];
      }
      set {
              this["filename"] = value;
      }
  }

  /// <summary>
  /// ExportColor and ExportTexCoords are boxed bools, and each getter needs its entry to hold a
  /// bool exactly.
  /// </summary>
  public bool ExportColor {
      get {
              return (bool)this["exportColor"];
      }
      set {
              this["exportColor"] = (object)value;
      }
  }

  public bool ExportTexCoords {
      get {
              return (bool)this["exportTexCoords"];
      }
      set {
              this["exportTexCoords"] = (object)value;
      }
  }

  public ExportCMB() : this(csharpapiv3PINVOKE.new_ExportCMB__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Binds the new native export operation to mesh's native handle at construction.
  /// </summary>
  public ExportCMB(Mesh mesh) : this(csharpapiv3PINVOKE.new_ExportCMB__SWIG_1(Syrevex.Api.V3.Mesh.getCPtr(mesh)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Runs the native export, then rethrows any exception it left pending.
  /// </summary>
  public override void run() {
    csharpapiv3PINVOKE.ExportCMB_run(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public static SWIGTYPE_p_GeoID clsID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExportCMB_clsID(), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the id through this instance's native pointer, so it uses swigCPtr and cannot be called
  /// as a static like clsID.
  /// </summary>
  public virtual SWIGTYPE_p_GeoID getClassID() {
    SWIGTYPE_p_GeoID ret = new SWIGTYPE_p_GeoID(csharpapiv3PINVOKE.ExportCMB_getClassID(swigCPtr), false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
