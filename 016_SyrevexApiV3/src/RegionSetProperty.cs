/*
 * Wraps a native region-set property object in a managed class, holding its own handle to the
 * native pointer next to the base class's handle, which comes from an upcast of the same pointer.
 * Each constructor gets a pointer from a native factory call, takes ownership of it, and then
 * rethrows any exception that the native side left pending. Constructors that take a name build a
 * temporary native string, fill it only when the name is non-empty, create the object, and free
 * the string in a finally block. Dispose deletes the native object only while this instance owns
 * it, clears the handle, and then calls the base Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3
{

public class RegionSetProperty : ObjectProperty {
  /// <summary>
  /// Handle to this type's own native pointer. It becomes a zero handle after Dispose, so later
  /// calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer, so both handles address one native object; cMemoryOwn
  /// decides whether Dispose deletes it.
  /// </summary>
  public RegionSetProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.RegionSetProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(RegionSetProperty obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
    // managed NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RegionSetProperty() {
    // Finalizer path. When Dispose has already run, SuppressFinalize keeps this from running
    // again.
    Dispose();
  }

  public override void Dispose() {
    // The lock and the zero-handle check mean that repeated or concurrent Dispose calls delete the
    // native object at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so no later pass can delete the same
          // pointer a second time.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_RegionSetProperty(swigCPtr);
        }
        // The handle is cleared even when the object was not owned, because the wrapper must stop
        // using the pointer either way.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public RegionSetProperty() : this(csharpapiv3PINVOKE.new_RegionSetProperty__SWIG_0(), true) {
    // Native errors are recorded rather than thrown across the boundary, so each call checks the
    // pending flag and rethrows here.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public RegionSetProperty(string name, bool readOnly) : this(SwigConstructRegionSetProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSetProperty(string name, bool readOnly) {
    IntPtr nameNativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameCString = new HandleRef(null, nameNativeString);
    // For a null or empty name the set call is skipped, so both cases pass the freshly constructed
    // native string.
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameCString, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSetProperty__SWIG_1(nameCString, readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameCString);
    }
  }


  public RegionSetProperty(string name) : this(SwigConstructRegionSetProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSetProperty(string name) {
    IntPtr nameNativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameCString = new HandleRef(null, nameNativeString);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameCString, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSetProperty__SWIG_2(nameCString);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameCString);
    }
  }


  public RegionSetProperty(string name, DataObject value, bool readOnly) : this(SwigConstructRegionSetProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSetProperty(string name, DataObject value, bool readOnly) {
    IntPtr nameNativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameCString = new HandleRef(null, nameNativeString);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameCString, name);
    try {
      // getCPtr maps a null value to a zero pointer before it is handed to the native constructor.
      return csharpapiv3PINVOKE.new_RegionSetProperty__SWIG_3(nameCString, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameCString);
    }
  }


  public RegionSetProperty(string name, DataObject value) : this(SwigConstructRegionSetProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSetProperty(string name, DataObject value) {
    IntPtr nameNativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameCString = new HandleRef(null, nameNativeString);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameCString, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSetProperty__SWIG_4(nameCString, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameCString);
    }
  }


  public RegionSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructRegionSetProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructRegionSetProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr nameNativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef nameCString = new HandleRef(null, nameNativeString);
    if (!String.IsNullOrEmpty(name))
      csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameCString, name);
    try {
      return csharpapiv3PINVOKE.new_RegionSetProperty__SWIG_5(nameCString, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(nameCString);
    }
  }


  /// <summary>
  /// Copy constructor: other's handle goes to the native copy, and a null other passes a zero
  /// pointer.
  /// </summary>
  public RegionSetProperty(RegionSetProperty other) : this(csharpapiv3PINVOKE.new_RegionSetProperty__SWIG_6(RegionSetProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    string ret = csharpapiv3PINVOKE.RegionSetProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.RegionSetProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The other property's handle is passed straight through, and any native error is raised after
  /// the call returns.
  /// </summary>
  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    csharpapiv3PINVOKE.RegionSetProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
