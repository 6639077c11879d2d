/*
 * Wraps a native voxel-space VDB property in a managed class derived from ObjectProperty, holding
 * a handle to the native pointer. Each constructor gets a native pointer, either directly or
 * through a static helper that builds a temporary native GeoString for the name. It then hands
 * that pointer, with ownership set to true, to the core constructor, which also passes an upcast
 * pointer to the base. After each native call, any pending native exception is rethrown as a
 * managed exception. Dispose releases the native object, whether it is called directly or from the
 * finalizer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {
  public class VoxelSpaceVDBProperty : ObjectProperty {
    /// <summary>
    /// Pointer as this class sees it, while the base keeps its own upcast copy. It is reset to zero
    /// on disposal, so later Dispose calls skip the native delete.
    /// </summary>
    private HandleRef swigCPtr;
    
    /// <summary>
    /// cMemoryOwn decides whether Dispose deletes the native object. Every public constructor here
    /// passes true.
    /// </summary>
    public VoxelSpaceVDBProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.VoxelSpaceVDBProperty_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    public static HandleRef getCPtr(VoxelSpaceVDBProperty obj) {
      // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
      // the method throwing.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~VoxelSpaceVDBProperty() {
      Dispose();
    }

    public override void Dispose() {
      // The lock keeps two Dispose calls on one instance from running this block at the same time.
      // Clearing swigCMemOwn before the delete and zeroing the handle after it mean a second call
      // does not delete again.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            csharpapiv3PINVOKE.delete_VoxelSpaceVDBProperty(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        // Once disposed, the finalizer is no longer needed. base.Dispose then lets ObjectProperty
        // release its own handle.
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public VoxelSpaceVDBProperty() : this(csharpapiv3PINVOKE.new_VoxelSpaceVDBProperty__SWIG_0(), true) {
      // Construction can record a native error instead of returning one. This check turns it into
      // a managed exception before the object is used.
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    public VoxelSpaceVDBProperty(string name, bool readOnly) : this(SwigConstructVoxelSpaceVDBProperty(name, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructVoxelSpaceVDBProperty(string name, bool readOnly) {
      // The name is copied into a temporary native GeoString. A null or empty name leaves that
      // string at its default contents.
      IntPtr stringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef stringRef = new HandleRef(null, stringPtr);
      if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(stringRef, name);
      try {
        return csharpapiv3PINVOKE.new_VoxelSpaceVDBProperty__SWIG_1(stringRef, readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(stringRef);
      }
    }

    public VoxelSpaceVDBProperty(string name) : this(SwigConstructVoxelSpaceVDBProperty(name), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructVoxelSpaceVDBProperty(string name) {
      IntPtr stringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef stringRef = new HandleRef(null, stringPtr);
      if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(stringRef, name);
      try {
        return csharpapiv3PINVOKE.new_VoxelSpaceVDBProperty__SWIG_2(stringRef);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(stringRef);
      }
    }

    public VoxelSpaceVDBProperty(string name, DataObject value, bool readOnly) : this(SwigConstructVoxelSpaceVDBProperty(name, value, readOnly), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructVoxelSpaceVDBProperty(string name, DataObject value, bool readOnly) {
      IntPtr stringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef stringRef = new HandleRef(null, stringPtr);
      if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(stringRef, name);
      try {
        // The value goes in as its native pointer, and readOnly is passed through unchanged.
        return csharpapiv3PINVOKE.new_VoxelSpaceVDBProperty__SWIG_3(stringRef, DataObject.getCPtr(value), readOnly);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(stringRef);
      }
    }

    public VoxelSpaceVDBProperty(string name, DataObject value) : this(SwigConstructVoxelSpaceVDBProperty(name, value), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructVoxelSpaceVDBProperty(string name, DataObject value) {
      IntPtr stringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef stringRef = new HandleRef(null, stringPtr);
      if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(stringRef, name);
      try {
        return csharpapiv3PINVOKE.new_VoxelSpaceVDBProperty__SWIG_4(stringRef, DataObject.getCPtr(value));
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(stringRef);
      }
    }

    public VoxelSpaceVDBProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructVoxelSpaceVDBProperty(name, value, readOnly, notifyOnChange), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    private static IntPtr SwigConstructVoxelSpaceVDBProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
      IntPtr stringPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
      HandleRef stringRef = new HandleRef(null, stringPtr);
      if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(stringRef, name);
      try {
        // Same pattern as the other helpers, with notifyOnChange passed as an extra flag to the
        // fifth native overload.
        return csharpapiv3PINVOKE.new_VoxelSpaceVDBProperty__SWIG_5(stringRef, DataObject.getCPtr(value), readOnly, notifyOnChange);
      } finally {
        csharpapiv3PINVOKE.delete_GeoString(stringRef);
      }
    }

    /// <summary>
    /// Builds a new native object from other's pointer. A null other becomes a zero handle through
    /// getCPtr.
    /// </summary>
    public VoxelSpaceVDBProperty(VoxelSpaceVDBProperty other) : this(csharpapiv3PINVOKE.new_VoxelSpaceVDBProperty__SWIG_6(VoxelSpaceVDBProperty.getCPtr(other)), true) {
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    internal override string typeString() {
      // The string is returned only after the exception check, so a native failure never yields a
      // partial value.
      string ret = csharpapiv3PINVOKE.VoxelSpaceVDBProperty_typeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override string propertyTypeString() {
      string ret = csharpapiv3PINVOKE.VoxelSpaceVDBProperty_propertyTypeString(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
      // Passes the other property's native pointer to the native setFrom. Any error it records is
      // raised here as a managed exception.
      csharpapiv3PINVOKE.VoxelSpaceVDBProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

  }
}
