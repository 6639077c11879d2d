/*
 * Wraps a native point-feature property object behind a managed class that derives from
 * ObjectProperty and keeps its own HandleRef alongside the upcast one held by the base. Every
 * public constructor gets a native pointer first, directly or through a static helper, and passes
 * it with ownership true to the (IntPtr, bool) constructor. The helpers turn the name into a
 * temporary native GeoString, call the matching native constructor and delete that string in
 * finally. Each native call is followed by a pending-exception check that rethrows native errors.
 * Dispose deletes the owned native object once, clears the handle, suppresses finalization and
 * calls the base Dispose.
 */
namespace Syrevex.Api.V3
{
    using System;
    
    /// <summary>
    /// C# wrapper C++ <code>geoapi::features::PointFeature</code> property class.
    /// </summary>
    /// <seealso cref="Syrevex.Api.V3.PointFeature"/>
    public class PointFeatureProperty : ObjectProperty {
        /// <summary>
        /// The raw native pointer for this class; HandleRef ties it to the wrapper so the wrapper
        /// is not collected during a native call that uses it.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;

        /// <summary>
        /// The upcast call converts the pointer to the form ObjectProperty expects before the base
        /// constructor runs; the unconverted pointer is stored here afterwards.
        /// </summary>
        public PointFeatureProperty (global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.PointFeatureProperty_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        public static global::System.Runtime.InteropServices.HandleRef getCPtr(PointFeatureProperty obj) {
            // Null yields a zero handle instead of throwing, which the copy constructor relies on
            // when given a null argument.
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
    
        ~PointFeatureProperty() {
            // The finalizer only calls Dispose; if Dispose already ran, finalization was
            // suppressed and this never executes.
            Dispose();
        }

        public override void Dispose() {
            // Locking on the instance keeps two Dispose calls from both seeing an owned, non-zero
            // handle.
            lock(this) {
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    // Only an owning wrapper deletes the native object; a wrapper created with
                    // cMemoryOwn false just drops its handle.
                    if(swigCMemOwn) {
                        swigCMemOwn = false;
                        csharpapiv3PINVOKE.delete_PointFeatureProperty(swigCPtr);
                    }
                    // Resetting to a zero handle marks this level as released, so any later
                    // Dispose skips straight to the base call.
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                // Finalization is no longer needed once cleanup has happened, so the finalizer
                // will not call Dispose a second time.
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::PointFeatureProperty()</code> constructor.
        /// </summary>
        public PointFeatureProperty() : this(csharpapiv3PINVOKE.new_PointFeatureProperty__SWIG_0(), true) {
            // A native constructor failure is held as a pending exception and raised only here,
            // after the wrapper has already been built around the returned pointer.
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Static, so the temporary string can be built and freed before the chained constructor
        /// receives the resulting pointer.
        /// </summary>
        private static global::System.IntPtr SwigConstructPointFeatureProperty(string name, bool readOnly) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            // The name is copied into the native string only when it has characters; null and
            // empty both leave it unset.
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                return csharpapiv3PINVOKE.new_PointFeatureProperty__SWIG_1(p, readOnly);
            } finally {
                // Deleting in finally releases the temporary string even when the native
                // constructor throws, since the native object is given the string only for the
                // length of this call.
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::PointFeatureProperty(geoapi::GeoString name, bool readOnly)</code> constructor.
        /// </summary>
        public PointFeatureProperty(string name, bool readOnly) : this(SwigConstructPointFeatureProperty(name, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPointFeatureProperty(string name) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                return csharpapiv3PINVOKE.new_PointFeatureProperty__SWIG_2(p);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::PointFeatureProperty(geoapi::GeoString name)</code> constructor.
        /// </summary>
        public PointFeatureProperty(string name) : this(SwigConstructPointFeatureProperty(name), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPointFeatureProperty(string name, DataObject value, bool readOnly) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                // Besides the name, the value's native handle and the readOnly flag go to the
                // matching native overload.
                return csharpapiv3PINVOKE.new_PointFeatureProperty__SWIG_3(p, DataObject.getCPtr(value), readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::PointFeatureProperty(geoapi::GeoString name, geoapi::DataObjectPtr value, bool readOnly)</code> constructor.
        /// </summary>
        public PointFeatureProperty(string name, DataObject value, bool readOnly) : this(SwigConstructPointFeatureProperty(name, value, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPointFeatureProperty(string name, DataObject value) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                return csharpapiv3PINVOKE.new_PointFeatureProperty__SWIG_4(p, DataObject.getCPtr(value));
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::PointFeatureProperty(geoapi::GeoString name, geoapi::DataObjectPtr value)</code> constructor.
        /// </summary>
        public PointFeatureProperty(string name, DataObject value) : this(SwigConstructPointFeatureProperty(name, value), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPointFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                // notifyOnChange is passed through unchanged; the name string is still freed
                // afterwards in finally.
                return csharpapiv3PINVOKE.new_PointFeatureProperty__SWIG_5(p, DataObject.getCPtr(value), readOnly, notifyOnChange);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::PointFeatureProperty(geoapi::GeoString name, geoapi::DataObjectPtr value, bool readOnly, bool notifyOnChange)</code> constructor.
        /// </summary>
        public PointFeatureProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructPointFeatureProperty(name, value, readOnly, notifyOnChange), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::PointFeatureProperty(geoapi::features::PointFeatureProperty&amp; other)</code> constructor.
        /// </summary>
        public PointFeatureProperty(PointFeatureProperty other) : this(csharpapiv3PINVOKE.new_PointFeatureProperty__SWIG_6(PointFeatureProperty.getCPtr(other)), true) {
            // A null other reaches the native copy constructor as a zero pointer through getCPtr.
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    
        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::typeString(...)</code> method.
        /// </summary>
        internal override string typeString() {
            // Uses this class's own pointer, so the native call resolves against the point-feature
            // type rather than the base property.
            string ret = csharpapiv3PINVOKE.PointFeatureProperty_typeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
    
        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::propertyTypeString()</code> method.
        /// </summary>
        public override string propertyTypeString() {
            // The returned string is held in ret until the pending-exception check passes, so a
            // native error is thrown instead of a value being returned.
            string ret = csharpapiv3PINVOKE.PointFeatureProperty_propertyTypeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
    
        /// <summary>
        /// C# binding for C++ <code>geoapi::features::PointFeatureProperty::setFrom(geoapi::IGeoPropertyPtr other)</code> method.
        /// </summary>
        public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
             // Copies from another property given by its native handle; the result is visible only
             // through the native object, with errors raised by the check that follows.
             csharpapiv3PINVOKE.PointFeatureProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
