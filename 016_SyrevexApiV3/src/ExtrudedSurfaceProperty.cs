/*
 * Wraps a native extruded-surface property behind a managed class that keeps the native pointer in
 * a HandleRef and passes it to static interop calls on csharpapiv3PINVOKE. Each constructor gets a
 * native pointer, either directly or through a private static helper, and then hands it to the
 * (IntPtr, bool) constructor with the ownership flag set. The helpers build a temporary native
 * string from the name and free it in a finally block. After every native call a pending-exception
 * flag is checked, and any exception stored there is rethrown in managed code. Dispose, whether
 * called directly or by the finalizer, releases the native object at most once under a lock and
 * then hands off to the base class.
 */
namespace Syrevex.Api.V3 {
    public class ExtrudedSurfaceProperty : ObjectProperty {
        /// <summary>
        /// Pointer to this object as its own native type; the base class is given the upcast
        /// pointer instead, so the two may differ.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        
        public ExtrudedSurfaceProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : 
                base(csharpapiv3PINVOKE.ExtrudedSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        public static global::System.Runtime.InteropServices.HandleRef getCPtr(ExtrudedSurfaceProperty obj) {
            // A null wrapper maps to IntPtr.Zero, so native calls get a null pointer instead of
            // managed code throwing NullReferenceException.
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Fallback for wrappers never disposed explicitly; it takes the same path as Dispose.
        /// </summary>
        ~ExtrudedSurfaceProperty() {
            Dispose();
        }
        
        public override void Dispose() {
            // The handle check and the flag reset both happen inside the lock, so a second or
            // concurrent call finds a zero handle and skips the delete.
            lock(this) {
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    // Only wrappers created with cMemoryOwn true delete the native object.
                    // Clearing the flag before the delete stops a repeated delete.
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        csharpapiv3PINVOKE.delete_ExtrudedSurfaceProperty(swigCPtr);
                    }
                    // After this, getCPtr and any later Dispose see a zero handle.
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                // Once released, the finalizer has nothing left to do.
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }
        
        /// <summary>
        /// The wrapper is already built when the pending check runs, so a native error surfaces as
        /// an exception after the pointer has been assigned.
        /// </summary>
        public ExtrudedSurfaceProperty() : this(csharpapiv3PINVOKE.new_ExtrudedSurfaceProperty__SWIG_0(), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// A null or empty name leaves the native string in the state new_GeoString__SWIG_0
        /// created, because setWCharT is skipped. The temporary string is deleted in finally
        /// whether the native constructor returns or throws.
        /// </summary>
        private static global::System.IntPtr SwigConstructExtrudedSurfaceProperty(string name, bool readOnly) {
          global::System.IntPtr swigCount_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
          global::System.Runtime.InteropServices.HandleRef swig_name = new global::System.Runtime.InteropServices.HandleRef(null, swigCount_name);
          if (!string.IsNullOrEmpty(name)) {
            csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
          }
          try {
            return csharpapiv3PINVOKE.new_ExtrudedSurfaceProperty__SWIG_1(swig_name, readOnly);
          } finally {
            csharpapiv3PINVOKE.delete_GeoString(swig_name);
          }
        }
        
        /// <summary>
        /// Ownership is true, so the returned native object is deleted when this wrapper is
        /// disposed.
        /// </summary>
        public ExtrudedSurfaceProperty(string name, bool readOnly) : this(SwigConstructExtrudedSurfaceProperty(name, readOnly), true) {
          if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Same pattern as the two-argument helper, but without the readOnly argument.
        /// </summary>
        private static global::System.IntPtr SwigConstructExtrudedSurfaceProperty(string name) {
          global::System.IntPtr swigCount_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
          global::System.Runtime.InteropServices.HandleRef swig_name = new global::System.Runtime.InteropServices.HandleRef(null, swigCount_name);
          if (!string.IsNullOrEmpty(name)) {
            csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
          }
          try {
            return csharpapiv3PINVOKE.new_ExtrudedSurfaceProperty__SWIG_2(swig_name);
          } finally {
            csharpapiv3PINVOKE.delete_GeoString(swig_name);
          }
        }
        
        public ExtrudedSurfaceProperty(string name) : this(SwigConstructExtrudedSurfaceProperty(name), true) {
          if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// DataObject.getCPtr turns a null value into a zero pointer, so a null value reaches the
        /// native constructor as null.
        /// </summary>
        private static global::System.IntPtr SwigConstructExtrudedSurfaceProperty(string name, DataObject value, bool readOnly) {
          global::System.IntPtr swigCount_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
          global::System.Runtime.InteropServices.HandleRef swig_name = new global::System.Runtime.InteropServices.HandleRef(null, swigCount_name);
          if (!string.IsNullOrEmpty(name)) {
            csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
          }
          try {
            return csharpapiv3PINVOKE.new_ExtrudedSurfaceProperty__SWIG_3(swig_name, DataObject.getCPtr(value), readOnly);
          } finally {
            csharpapiv3PINVOKE.delete_GeoString(swig_name);
          }
        }
        
        public ExtrudedSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructExtrudedSurfaceProperty(name, value, readOnly), true) {
          if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Same pattern as the three-argument helper, but without readOnly.
        /// </summary>
        private static global::System.IntPtr SwigConstructExtrudedSurfaceProperty(string name, DataObject value) {
          global::System.IntPtr swigCount_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
          global::System.Runtime.InteropServices.HandleRef swig_name = new global::System.Runtime.InteropServices.HandleRef(null, swigCount_name);
          if (!string.IsNullOrEmpty(name)) {
            csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
          }
          try {
            return csharpapiv3PINVOKE.new_ExtrudedSurfaceProperty__SWIG_4(swig_name, DataObject.getCPtr(value));
          } finally {
            csharpapiv3PINVOKE.delete_GeoString(swig_name);
          }
        }
        
        public ExtrudedSurfaceProperty(string name, DataObject value) : this(SwigConstructExtrudedSurfaceProperty(name, value), true) {
          if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// The fullest overload; it also passes notifyOnChange to the native constructor.
        /// </summary>
        private static global::System.IntPtr SwigConstructExtrudedSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
          global::System.IntPtr swigCount_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
          global::System.Runtime.InteropServices.HandleRef swig_name = new global::System.Runtime.InteropServices.HandleRef(null, swigCount_name);
          if (!string.IsNullOrEmpty(name)) {
            csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swig_name, name);
          }
          try {
            return csharpapiv3PINVOKE.new_ExtrudedSurfaceProperty__SWIG_5(swig_name, DataObject.getCPtr(value), readOnly, notifyOnChange);
          } finally {
            csharpapiv3PINVOKE.delete_GeoString(swig_name);
          }
        }
        
        public ExtrudedSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructExtrudedSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
          if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// A null other reaches the native call as a zero pointer. The new wrapper owns whatever
        /// native object the call returns.
        /// </summary>
        public ExtrudedSurfaceProperty(ExtrudedSurfaceProperty other) : this(csharpapiv3PINVOKE.new_ExtrudedSurfaceProperty__SWIG_6(ExtrudedSurfaceProperty.getCPtr(other)), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        internal override string typeString() {
            // The pending check runs before returning, so a native failure throws instead of
            // returning a possibly meaningless string.
            string ret =  csharpapiv3PINVOKE.ExtrudedSurfaceProperty_typeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public override string propertyTypeString() {
            // Same pattern as typeString, using the property-type query.
            string ret =  csharpapiv3PINVOKE.ExtrudedSurfaceProperty_propertyTypeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
            // A null other is passed as a zero pointer; any native error is rethrown once the call
            // returns.
            csharpapiv3PINVOKE.ExtrudedSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
