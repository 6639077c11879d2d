/*
 * Wraps a native property object in a managed class and tracks that object's lifetime. Each
 * constructor gets a native pointer from the interop layer and passes it to the core constructor
 * with ownership set to true. It then rethrows any exception the native side queued during the
 * call. Constructors that take a name first copy it into a temporary native string, create the
 * property from that string, and delete the string afterwards. Dispose releases the native object
 * at most once, and the finalizer takes the same path.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;


public class GetPrinterPropertiesInfoProperty : ObjectProperty {
  /// <summary>
  /// Holds the pointer exactly as received, while the base class is given the upcast form of the
  /// same pointer.
  /// </summary>
  private HandleRef swigCPtr;
  
  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; wrappers made with false only
  /// drop their handle.
  /// </summary>
  public GetPrinterPropertiesInfoProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.GetPrinterPropertiesInfoProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native calls receive a null pointer instead of the
  /// lookup throwing in managed code.
  /// </summary>
  public static HandleRef getCPtr(GetPrinterPropertiesInfoProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GetPrinterPropertiesInfoProperty() {Dispose();}
  public override void Dispose() {
    
    // The lock keeps two threads from deleting the same native object, and clearing swigCMemOwn
    // before the delete makes any later Dispose skip the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_GetPrinterPropertiesInfoProperty(swigCPtr);
        }
        // The handle is zeroed even when this wrapper does not own the object, so repeated Dispose
        // calls do nothing further here.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The finalizer is suppressed and base.Dispose runs while the lock is still held, so the
      // base releases its own handle on every Dispose path.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
  
  public GetPrinterPropertiesInfoProperty() : this(csharpapiv3PINVOKE.new_GetPrinterPropertiesInfoProperty__SWIG_0(), true) {
    // Native calls report errors through a pending-exception slot rather than by throwing, so it
    // is checked right after construction.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }


  private static IntPtr SwigConstructGetPrinterPropertiesInfoProperty(string name, bool readOnly) {
    IntPtr ptr0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef str1Ref = new HandleRef(null, ptr0);
    try {
      // A null or empty name leaves the temporary string in the state new_GeoString__SWIG_0
      // created.
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(str1Ref, name);
      return csharpapiv3PINVOKE.new_GetPrinterPropertiesInfoProperty__SWIG_1(str1Ref, readOnly);
    } finally {
      // The finally block deletes the temporary string both on normal return and when the native
      // constructor throws, so it never outlives this helper.
      csharpapiv3PINVOKE.delete_GeoString(str1Ref);
    }
  }


  public GetPrinterPropertiesInfoProperty(string name, bool readOnly) : this(SwigConstructGetPrinterPropertiesInfoProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }


  private static IntPtr SwigConstructGetPrinterPropertiesInfoProperty(string name) {
    IntPtr ptr0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef str1Ref = new HandleRef(null, ptr0);
    try {
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(str1Ref, name);
      return csharpapiv3PINVOKE.new_GetPrinterPropertiesInfoProperty__SWIG_2(str1Ref);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(str1Ref);
    }
  }


  public GetPrinterPropertiesInfoProperty(string name) : this(SwigConstructGetPrinterPropertiesInfoProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }


  /// <summary>
  /// Works like the name-only helper, but also passes the value's native pointer and the read-only
  /// flag.
  /// </summary>
  private static IntPtr SwigConstructGetPrinterPropertiesInfoProperty(string name, DataObject value, bool readOnly) {
    IntPtr ptr0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef str1Ref = new HandleRef(null, ptr0);
    try {
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(str1Ref, name);
      return csharpapiv3PINVOKE.new_GetPrinterPropertiesInfoProperty__SWIG_3(str1Ref, DataObject.getCPtr(value), readOnly);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(str1Ref);
    }
  }


  public GetPrinterPropertiesInfoProperty(string name, DataObject value, bool readOnly) : this(SwigConstructGetPrinterPropertiesInfoProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }


  private static IntPtr SwigConstructGetPrinterPropertiesInfoProperty(string name, DataObject value) {
    IntPtr ptr0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef str1Ref = new HandleRef(null, ptr0);
    try {
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(str1Ref, name);
      return csharpapiv3PINVOKE.new_GetPrinterPropertiesInfoProperty__SWIG_4(str1Ref, DataObject.getCPtr(value));
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(str1Ref);
    }
  }


  public GetPrinterPropertiesInfoProperty(string name, DataObject value) : this(SwigConstructGetPrinterPropertiesInfoProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }


  /// <summary>
  /// Same steps as the other helpers, with notifyOnChange passed through as the last native
  /// argument.
  /// </summary>
  private static IntPtr SwigConstructGetPrinterPropertiesInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr ptr0 = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef str1Ref = new HandleRef(null, ptr0);
    try {
      if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(str1Ref, name);
      return csharpapiv3PINVOKE.new_GetPrinterPropertiesInfoProperty__SWIG_5(str1Ref, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
      csharpapiv3PINVOKE.delete_GeoString(str1Ref);
    }
  }


  public GetPrinterPropertiesInfoProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructGetPrinterPropertiesInfoProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }


  /// <summary>
  /// Builds a new native object from other's pointer; a null other reaches the native call as a
  /// zero pointer through getCPtr.
  /// </summary>
  public GetPrinterPropertiesInfoProperty(GetPrinterPropertiesInfoProperty other) : this(csharpapiv3PINVOKE.new_GetPrinterPropertiesInfoProperty__SWIG_6(GetPrinterPropertiesInfoProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // The string comes from the native side and is returned only if no native exception is
    // pending.
    string ret = csharpapiv3PINVOKE.GetPrinterPropertiesInfoProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString()
  {
    string ret = csharpapiv3PINVOKE.GetPrinterPropertiesInfoProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other)
  {
    // Passes this object's pointer and other's opaque pointer to the native setFrom, then rethrows
    // any exception it queued.
    csharpapiv3PINVOKE.GetPrinterPropertiesInfoProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
