/*
 * Wraps a native polyline-curve property object behind a managed class. Each constructor obtains a
 * native pointer from the interop layer, hands the upcast pointer to the base class, keeps its own
 * handle in swigCPtr and marks the wrapper as owner. Name-taking constructors first build a
 * temporary native GeoString, pass it to the native constructor and delete it afterwards. Every
 * call into native code is followed by a check for a pending exception, which is rethrown in
 * managed code. Dispose releases the native object once and clears the handle, so any later native
 * call through this wrapper gets a zero pointer.
 */
namespace Syrevex.Api.V3 {
    using System;
    using System.Runtime.InteropServices;
    
    
    public class PolylineCurveProperty : ObjectProperty {
        /// <summary>
        /// Native pointer for this type, kept apart from the base class's pointer, which refers to
        /// the upcast view of the same object.
        /// </summary>
        private HandleRef swigCPtr;
        
        /// <summary>
        /// The base class receives the pointer converted by PolylineCurveProperty_SWIGUpcast, while
        /// this class keeps the original; cMemoryOwn decides whether Dispose deletes the native
        /// object.
        /// </summary>
        public PolylineCurveProperty(IntPtr cPtr, bool cMemoryOwn) : 
                base(csharpapiv3PINVOKE.PolylineCurveProperty_SWIGUpcast(cPtr), cMemoryOwn) {
            this.swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null argument yields a zero handle, so native functions receive a null pointer instead
        /// of the call throwing.
        /// </summary>
        public static HandleRef getCPtr(PolylineCurveProperty obj) {
            if ((Primitive) obj == null) return new HandleRef(null, IntPtr.Zero);
            return obj.swigCPtr;
        }
        
        /// <summary>
        /// The finalizer reuses Dispose, which only deletes the native object if this wrapper still
        /// owns it.
        /// </summary>
        ~PolylineCurveProperty() {
            this.Dispose();
        }
        
        /// <summary>
        /// Runs under a lock on this instance. Repeated calls are harmless: the first call zeroes
        /// the handle, and later calls skip the delete but still call base.Dispose.
        /// </summary>
        public override void Dispose() {
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if(swigCMemOwn) {
                        // Ownership is cleared before the delete, so no later call can delete the
                        // same native object a second time.
                        swigCMemOwn = false;
                        csharpapiv3PINVOKE.delete_PolylineCurveProperty(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Once the object is released, the finalizer has nothing left to do, so it is
                // suppressed.
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }
        
        public PolylineCurveProperty() : 
                this(csharpapiv3PINVOKE.new_PolylineCurveProperty__SWIG_0(), true) {
            // The native side records failures as a pending exception rather than throwing across
            // the boundary; it is rethrown here once the wrapper is built.
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Builds a temporary native GeoString from name; a null or empty name leaves the string as
        /// newly created. The finally block deletes it whether the native constructor returns or
        /// throws.
        /// </summary>
        private static IntPtr SwigConstructPolylineCurveProperty(string name, bool readOnly) {
            IntPtr strPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmpName = new HandleRef(null, strPtr);
            if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpName, name);
            try {
            return csharpapiv3PINVOKE.new_PolylineCurveProperty__SWIG_1(tmpName, readOnly);
            } finally { 
                csharpapiv3PINVOKE.delete_GeoString(tmpName);
            }
        }
        
        /// <summary>
        /// The wrapper owns the new native object, so Dispose or the finalizer deletes it.
        /// </summary>
        public PolylineCurveProperty(string name, bool readOnly) : 
                this(PolylineCurveProperty.SwigConstructPolylineCurveProperty(name, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Same temporary-name steps as the two-argument helper, but it calls the native
        /// constructor overload that takes only the name.
        /// </summary>
        private static IntPtr SwigConstructPolylineCurveProperty(string name) {
            IntPtr strPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmpName = new HandleRef(null, strPtr);
            if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpName, name);
            try {
            return csharpapiv3PINVOKE.new_PolylineCurveProperty__SWIG_2(tmpName);
            } finally { 
                csharpapiv3PINVOKE.delete_GeoString(tmpName);
            }
        }
        
        public PolylineCurveProperty(string name) : 
                this(PolylineCurveProperty.SwigConstructPolylineCurveProperty(name), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Passes value by its native handle alongside the temporary name and the readOnly flag.
        /// </summary>
        private static IntPtr SwigConstructPolylineCurveProperty(string name, DataObject value, bool readOnly) {
            IntPtr strPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmpName = new HandleRef(null, strPtr);
            if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpName, name);
            try {
            return csharpapiv3PINVOKE.new_PolylineCurveProperty__SWIG_3(tmpName, DataObject.getCPtr(value), readOnly);
            } finally { 
                csharpapiv3PINVOKE.delete_GeoString(tmpName);
            }
        }
        
        public PolylineCurveProperty(string name, DataObject value, bool readOnly) : 
                this(PolylineCurveProperty.SwigConstructPolylineCurveProperty(name, value, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Name and value only; the readOnly and notifyOnChange settings are left to the native
        /// constructor's defaults.
        /// </summary>
        private static IntPtr SwigConstructPolylineCurveProperty(string name, DataObject value) {
            IntPtr strPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmpName = new HandleRef(null, strPtr);
            if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpName, name);
            try {
            return csharpapiv3PINVOKE.new_PolylineCurveProperty__SWIG_4(tmpName, DataObject.getCPtr(value));
            } finally { 
                csharpapiv3PINVOKE.delete_GeoString(tmpName);
            }
        }
        
        public PolylineCurveProperty(string name, DataObject value) : 
                this(PolylineCurveProperty.SwigConstructPolylineCurveProperty(name, value), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// The fullest overload: the name, the value handle and both flags go to the native
        /// constructor.
        /// </summary>
        private static IntPtr SwigConstructPolylineCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
            IntPtr strPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            HandleRef tmpName = new HandleRef(null, strPtr);
            if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tmpName, name);
            try {
            return csharpapiv3PINVOKE.new_PolylineCurveProperty__SWIG_5(tmpName, DataObject.getCPtr(value), readOnly, notifyOnChange);
            } finally { 
                csharpapiv3PINVOKE.delete_GeoString(tmpName);
            }
        }
        
        public PolylineCurveProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : 
                this(PolylineCurveProperty.SwigConstructPolylineCurveProperty(name, value, readOnly, notifyOnChange), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Copy constructor: the native side builds a new object from other's handle, and this
        /// wrapper owns the copy. A null other passes a zero handle.
        /// </summary>
        public PolylineCurveProperty(PolylineCurveProperty other) : 
                this(csharpapiv3PINVOKE.new_PolylineCurveProperty__SWIG_6(PolylineCurveProperty.getCPtr(other)), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Both string queries go through swigCPtr, so on a disposed wrapper they reach native code
        /// with a zero pointer.
        /// </summary>
        internal override string typeString() {
            string ret = csharpapiv3PINVOKE.PolylineCurveProperty_typeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public override string propertyTypeString() {
            string ret = csharpapiv3PINVOKE.PolylineCurveProperty_propertyTypeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// Only the handle of other is passed; native code copies the property state into this
        /// object.
        /// </summary>
        public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
            csharpapiv3PINVOKE.PolylineCurveProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
