/*
 * Wraps a native cone-surface property object in a managed class, and every operation goes through
 * csharpapiv3PINVOKE. Each constructor gets a native pointer, gives the base class an upcast copy
 * of it, and keeps the raw pointer in swigCPtr. After each native call the code checks
 * SWIGPendingException and rethrows any error that the native side recorded. Constructors that
 * take a name build a temporary native GeoString, fill it from the C# string and free it once the
 * native constructor returns or throws. Dispose deletes the native object only when this wrapper
 * owns it.
 */
namespace Syrevex.Api.V3 {
    using System;
    using System.Runtime.InteropServices;
    
    public class ConeSurfaceProperty : ObjectProperty {
        /// <summary>
        /// Handle to the native object as this exact type, separate from the upcast pointer held by
        /// the base class; it is set to zero once Dispose has run.
        /// </summary>
        private HandleRef swigCPtr;
        
        /// <summary>
        /// The base gets the pointer converted by ConeSurfaceProperty_SWIGUpcast, while this class
        /// stores cPtr unchanged; cMemoryOwn decides whether Dispose will delete the native object.
        /// </summary>
        public ConeSurfaceProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ConeSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        public static HandleRef getCPtr(ConeSurfaceProperty obj) {
            // A null wrapper maps to a zero handle, so native calls receive a null pointer instead
            // of the managed code throwing.
            return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// If the caller never disposed the wrapper, the finalizer calls Dispose so that an owned
        /// native object is still freed.
        /// </summary>
        ~ConeSurfaceProperty() {
            Dispose();
        }
        
        public override void Dispose() {
            // The lock makes a finalizer call and an explicit call run one after the other.
            // Clearing swigCMemOwn before the delete and zeroing the handle make any later call
            // skip the delete. base.Dispose still runs on every call.
            lock(this) {
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        // A wrapper built with cMemoryOwn false only drops its handle and leaves
                        // the native object alive.
                        csharpapiv3PINVOKE.delete_ConeSurfaceProperty(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
                }
                // After an explicit Dispose the finalizer is no longer needed.
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }
        
        /// <summary>
        /// The wrapper owns the native object made by the parameterless native constructor.
        /// </summary>
        public ConeSurfaceProperty() : this(csharpapiv3PINVOKE.new_ConeSurfaceProperty__SWIG_0(), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// The empty GeoString is filled only when name is non-null and non-empty, so null and ""
        /// both reach the native constructor as the freshly created string.
        /// </summary>
        private static global::System.IntPtr SwigConstructConeSurfaceProperty(string name, bool readOnly) {
            global::System.IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmp = new HandleRef(null, cPtr);
            if (!string.IsNullOrEmpty(name)) {
                csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp, name);
            }
            // The finally block deletes the temporary string even if the native constructor
            // throws, so the string's lifetime ends with this helper.
            try {
                return csharpapiv3PINVOKE.new_ConeSurfaceProperty__SWIG_1(tmp, readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(tmp);
            }
        }
        
        /// <summary>
        /// For example, ("", true) leaves the GeoString unset and passes readOnly=true to overload
        /// 1; the wrapper owns the result.
        /// </summary>
        public ConeSurfaceProperty(string name, bool readOnly) : this(SwigConstructConeSurfaceProperty(name, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        private static global::System.IntPtr SwigConstructConeSurfaceProperty(string name) {
            global::System.IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmp = new HandleRef(null, cPtr);
            if (!string.IsNullOrEmpty(name)) {
                csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp, name);
            }
            try {
                return csharpapiv3PINVOKE.new_ConeSurfaceProperty__SWIG_2(tmp);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(tmp);
            }
        }
        
        public ConeSurfaceProperty(string name) : this(SwigConstructConeSurfaceProperty(name), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// The value is passed as the pointer from DataObject.getCPtr, and the name follows the
        /// same temporary-string path as the other helpers.
        /// </summary>
        private static global::System.IntPtr SwigConstructConeSurfaceProperty(string name, DataObject value, bool readOnly) {
            global::System.IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmp = new HandleRef(null, cPtr);
            if (!string.IsNullOrEmpty(name)) {
                csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp, name);
            }
            try {
                return csharpapiv3PINVOKE.new_ConeSurfaceProperty__SWIG_3(tmp, DataObject.getCPtr(value), readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(tmp);
            }
        }
        
        public ConeSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructConeSurfaceProperty(name, value, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        private static global::System.IntPtr SwigConstructConeSurfaceProperty(string name, DataObject value) {
            global::System.IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmp = new HandleRef(null, cPtr);
            if (!string.IsNullOrEmpty(name)) {
                csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp, name);
            }
            try {
                return csharpapiv3PINVOKE.new_ConeSurfaceProperty__SWIG_4(tmp, DataObject.getCPtr(value));
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(tmp);
            }
        }
        
        public ConeSurfaceProperty(string name, DataObject value) : this(SwigConstructConeSurfaceProperty(name, value), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Same pattern with a fourth flag, notifyOnChange, passed to native overload 5.
        /// </summary>
        private static global::System.IntPtr SwigConstructConeSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
            global::System.IntPtr cPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmp = new HandleRef(null, cPtr);
            if (!string.IsNullOrEmpty(name)) {
                csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmp, name);
            }
            try {
                return csharpapiv3PINVOKE.new_ConeSurfaceProperty__SWIG_5(tmp, DataObject.getCPtr(value), readOnly, notifyOnChange);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(tmp);
            }
        }
        
        public ConeSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructConeSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Builds a new owned native object from other's handle; a null other is passed as a zero
        /// handle.
        /// </summary>
        public ConeSurfaceProperty(ConeSurfaceProperty other) : this(csharpapiv3PINVOKE.new_ConeSurfaceProperty__SWIG_6(ConeSurfaceProperty.getCPtr(other)), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Each query reads through swigCPtr and checks for a pending native exception before
        /// returning, so a recorded error replaces the returned string.
        /// </summary>
        internal override string typeString() {
            string ret = csharpapiv3PINVOKE.ConeSurfaceProperty_typeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public override string propertyTypeString() {
            string ret = csharpapiv3PINVOKE.ConeSurfaceProperty_propertyTypeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
            // Sends both handles to the native setFrom; other is passed through
            // SWIGTYPE_p_IGeoProperty.getCPtr.
            csharpapiv3PINVOKE.ConeSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
