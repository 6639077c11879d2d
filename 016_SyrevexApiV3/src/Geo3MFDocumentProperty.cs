/*
 * Wraps a native property object reached through a pointer, so C# code can create, copy, query and
 * release it. Each constructor gets a native pointer, directly or through a static helper that
 * builds a temporary native string for the name, then chains to the pointer constructor, which
 * keeps the pointer and gives the base the upcast pointer. After every native call the
 * pending-exception slot is checked and its exception rethrown in C#. Dispose, called directly or
 * from the finalizer, frees the native object only while this wrapper owns it.
 */
namespace Syrevex.Api.V3 {
using System;
using System.Runtime.InteropServices;

public class Geo3MFDocumentProperty : ObjectProperty {
  /// <summary>
  /// Pointer to the native object, paired with this wrapper so the wrapper stays reachable during
  /// native calls that take it; zeroed once Dispose runs.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn tells Dispose whether it must delete the native object; the base gets the pointer
  /// converted by the upcast call, while this class keeps the unconverted one.
  /// </summary>
  public Geo3MFDocumentProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.Geo3MFDocumentProperty_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than C#
  /// throwing NullReferenceException.
  /// </summary>
  public static HandleRef getCPtr(Geo3MFDocumentProperty obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Geo3MFDocumentProperty() {
    Dispose();
  }

  public override void Dispose() {
    // The lock on this instance stops a finalizer and an explicit call from freeing the native
    // object at the same time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deleting, so a repeated call finds it false and never
          // deletes twice.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_Geo3MFDocumentProperty(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed whether or not anything was freed, and the base then releases
      // its own state.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public Geo3MFDocumentProperty() : this(csharpapiv3PINVOKE.new_Geo3MFDocumentProperty__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The name passes through a temporary native string, which is filled only when the name is
  /// non-null and non-empty, handed to the native constructor, and deleted in finally even if that
  /// constructor fails. A null or empty name leaves the string as first created.
  /// </summary>
  private static IntPtr SwigConstructGeo3MFDocumentProperty(string name, bool readOnly) {
    IntPtr nativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef wrappedString = new HandleRef(null, nativeString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(wrappedString, name);
    try {
        return csharpapiv3PINVOKE.new_Geo3MFDocumentProperty__SWIG_1(wrappedString, readOnly);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(wrappedString);
    }
}

  /// <summary>
  /// Passing true makes this wrapper the owner, so Dispose will delete the native object it
  /// creates.
  /// </summary>
  public Geo3MFDocumentProperty(string name, bool readOnly) : this(SwigConstructGeo3MFDocumentProperty(name, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeo3MFDocumentProperty(string name) {
    IntPtr nativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef wrappedString = new HandleRef(null, nativeString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(wrappedString, name);
    try {
        return csharpapiv3PINVOKE.new_Geo3MFDocumentProperty__SWIG_2(wrappedString);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(wrappedString);
    }
}

  public Geo3MFDocumentProperty(string name) : this(SwigConstructGeo3MFDocumentProperty(name), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeo3MFDocumentProperty(string name, DataObject value, bool readOnly) {
    IntPtr nativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef wrappedString = new HandleRef(null, nativeString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(wrappedString, name);
    try {
        // A null value is passed as a zero handle, through DataObject.getCPtr.
        return csharpapiv3PINVOKE.new_Geo3MFDocumentProperty__SWIG_3(wrappedString, DataObject.getCPtr(value), readOnly);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(wrappedString);
    }
}

  public Geo3MFDocumentProperty(string name, DataObject value, bool readOnly) : this(SwigConstructGeo3MFDocumentProperty(name, value, readOnly), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeo3MFDocumentProperty(string name, DataObject value) {
    IntPtr nativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef wrappedString = new HandleRef(null, nativeString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(wrappedString, name);
    try {
        return csharpapiv3PINVOKE.new_Geo3MFDocumentProperty__SWIG_4(wrappedString, DataObject.getCPtr(value));
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(wrappedString);
    }
}

  public Geo3MFDocumentProperty(string name, DataObject value) : this(SwigConstructGeo3MFDocumentProperty(name, value), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private static IntPtr SwigConstructGeo3MFDocumentProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
    IntPtr nativeString = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
    HandleRef wrappedString = new HandleRef(null, nativeString);
    if (!String.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(wrappedString, name);
    try {
        return csharpapiv3PINVOKE.new_Geo3MFDocumentProperty__SWIG_5(wrappedString, DataObject.getCPtr(value), readOnly, notifyOnChange);
    } finally {
        csharpapiv3PINVOKE.delete_GeoString(wrappedString);
    }
}

  public Geo3MFDocumentProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructGeo3MFDocumentProperty(name, value, readOnly, notifyOnChange), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a native copy of other; a null other reaches the native copy call as a zero pointer.
  /// </summary>
  public Geo3MFDocumentProperty(Geo3MFDocumentProperty other) : this(csharpapiv3PINVOKE.new_Geo3MFDocumentProperty__SWIG_6(Geo3MFDocumentProperty.getCPtr(other)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  internal override string typeString() {
    // Reads the string from the native object on each call; nothing is cached in this wrapper.
    string ret = csharpapiv3PINVOKE.Geo3MFDocumentProperty_typeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string propertyTypeString() {
    string ret = csharpapiv3PINVOKE.Geo3MFDocumentProperty_propertyTypeString(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
    // other is passed as its native pointer, and any native error surfaces as the rethrown pending
    // exception.
    csharpapiv3PINVOKE.Geo3MFDocumentProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

}

}
