/*
 * Wraps a native plane-surface property object behind a managed class by holding a HandleRef to it
 * and forwarding each call through csharpapiv3PINVOKE. Constructors obtain a native pointer first
 * and then chain into the (IntPtr, bool) constructor, which hands an upcast pointer to
 * ObjectProperty and keeps the original pointer here. Constructors that take a name build a
 * temporary native GeoString, pass it to the native constructor and delete it in a finally block.
 * After every native call, a pending native error is rethrown as a managed exception. Dispose
 * deletes the native object only when this wrapper owns it, then chains to the base Dispose.
 */
namespace Syrevex.Api.V3
{
    using System;
    
    /// <summary>
    /// C# wrapper C++ <code>geoapi::math::PlaneSurface</code> property class.
    /// </summary>
    /// <seealso cref="Syrevex.Api.V3.PlaneSurface"/>
    public class PlaneSurfaceProperty : ObjectProperty
    {
        /// <summary>
        /// Pointer to the native object as this class's own type, distinct from the upcast pointer
        /// the base class holds; wrapping it in HandleRef keeps this wrapper alive for the length
        /// of any native call that receives it.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;

        /// <summary>
        /// The base class gets the pointer passed through the upcast call, while this class stores
        /// the raw pointer; cMemoryOwn decides whether Dispose later deletes the native object (the
        /// public constructors all pass true).
        /// </summary>
        public PlaneSurfaceProperty (global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.PlaneSurfaceProperty_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        public static global::System.Runtime.InteropServices.HandleRef getCPtr(PlaneSurfaceProperty obj) {
            // A null wrapper maps to a zero handle, so callers such as the copy constructor pass a
            // null native pointer instead of failing with a managed NullReferenceException.
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization; it lets
        /// an owned native object still be deleted when the wrapper is collected.
        /// </summary>
        ~PlaneSurfaceProperty() {
            Dispose();
        }      

        public override void Dispose() {
            // The lock serializes an explicit Dispose with any other call to it on the same
            // instance, so the ownership flag and handle are changed by one caller at a time.
            lock(this) {
              // A zero handle means this level was already released, so calling Dispose again
              // skips the delete.
              if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                if(swigCMemOwn) {
                  // The flag is cleared before the delete, so even a repeated Dispose can never
                  // delete the same native object twice.
                  swigCMemOwn = false;
                  csharpapiv3PINVOKE.delete_PlaneSurfaceProperty(swigCPtr);
                }
                // The handle is cleared whether or not the object was owned, so a borrowed native
                // object is detached without being deleted.
                swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
              }
              global::System.GC.SuppressFinalize(this);
              // The base class releases its own upcast handle while still inside the lock, after
              // this level is done.
              base.Dispose();
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::PlaneSurfaceProperty()</code> constructor.
        /// </summary>
        public PlaneSurfaceProperty() : this(csharpapiv3PINVOKE.new_PlaneSurfaceProperty__SWIG_0(), true) {
            // The native constructor reports failure by leaving a pending exception rather than by
            // returning, so it is checked here and rethrown once the chained constructor has run.
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Has to be a static helper that returns the pointer, because the name conversion must
        /// happen before the chained this(...) call and can't be written inside the constructor
        /// body.
        /// </summary>
        private static global::System.IntPtr SwigConstructPlaneSurfaceProperty(string name, bool readOnly) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            // A null or empty name leaves the new GeoString unset, so "" and null reach the native
            // constructor the same way.
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                return csharpapiv3PINVOKE.new_PlaneSurfaceProperty__SWIG_1(p, readOnly);
            } finally {
                // The temporary GeoString is needed only during the native constructor call;
                // deleting it in finally frees it both on a normal return and when the call
                // throws.
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::PlaneSurfaceProperty(geoapi::GeoString name, bool readOnly)</code> constructor.
        /// </summary>
        public PlaneSurfaceProperty(string name, bool readOnly) : this(SwigConstructPlaneSurfaceProperty(name, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPlaneSurfaceProperty(string name) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                return csharpapiv3PINVOKE.new_PlaneSurfaceProperty__SWIG_2(p);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::PlaneSurfaceProperty(geoapi::GeoString name)</code> constructor.
        /// </summary>
        public PlaneSurfaceProperty(string name) : this(SwigConstructPlaneSurfaceProperty(name), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPlaneSurfaceProperty(string name, DataObject value, bool readOnly) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                // The value is passed as its native handle obtained through DataObject.getCPtr,
                // next to the temporary name string.
                return csharpapiv3PINVOKE.new_PlaneSurfaceProperty__SWIG_3(p, DataObject.getCPtr(value), readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::PlaneSurfaceProperty(geoapi::GeoString name, geoapi::DataObjectPtr value, bool readOnly)</code> constructor.
        /// </summary>
        public PlaneSurfaceProperty(string name, DataObject value, bool readOnly) : this(SwigConstructPlaneSurfaceProperty(name, value, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPlaneSurfaceProperty(string name, DataObject value) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                return csharpapiv3PINVOKE.new_PlaneSurfaceProperty__SWIG_4(p, DataObject.getCPtr(value));
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::PlaneSurfaceProperty(geoapi::GeoString name, geoapi::DataObjectPtr value)</code> constructor.
        /// </summary>
        public PlaneSurfaceProperty(string name, DataObject value) : this(SwigConstructPlaneSurfaceProperty(name, value), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        private static global::System.IntPtr SwigConstructPlaneSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) {
            global::System.IntPtr ptr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef p = new global::System.Runtime.InteropServices.HandleRef(null, ptr);
            if(!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(p, name);
            try {
                // The widest overload, which also forwards notifyOnChange; it follows the same
                // build, call and delete order as the shorter ones.
                return csharpapiv3PINVOKE.new_PlaneSurfaceProperty__SWIG_5(p, DataObject.getCPtr(value), readOnly, notifyOnChange);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(p);
            }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::PlaneSurfaceProperty(geoapi::GeoString name, geoapi::DataObjectPtr value, bool readOnly, bool notifyOnChange)</code> constructor.
        /// </summary>
        public PlaneSurfaceProperty(string name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructPlaneSurfaceProperty(name, value, readOnly, notifyOnChange), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::PlaneSurfaceProperty(geoapi::math::PlaneSurfaceProperty&amp; other)</code> constructor.
        /// </summary>
        public PlaneSurfaceProperty(PlaneSurfaceProperty other) : this(csharpapiv3PINVOKE.new_PlaneSurfaceProperty__SWIG_6(PlaneSurfaceProperty.getCPtr(other)), true) {
            // If other is null, getCPtr yields a zero handle and the native copy constructor
            // receives a null pointer.
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::typeString(...)</code> method.
        /// </summary>
        internal override string typeString() {
            // Reads the type name from the native object through this class's own pointer, not the
            // base class's upcast one.
            string ret = csharpapiv3PINVOKE.PlaneSurfaceProperty_typeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::propertyTypeString()</code> method.
        /// </summary>
        public override string propertyTypeString() {
            string ret = csharpapiv3PINVOKE.PlaneSurfaceProperty_propertyTypeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::math::PlaneSurfaceProperty::setFrom(geoapi::IGeoPropertyPtr other)</code> method.
        /// </summary>
        public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
            // The other property is passed by its native handle; any failure inside the native
            // copy shows up only as the pending-exception check on the next line.
            csharpapiv3PINVOKE.PlaneSurfaceProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
