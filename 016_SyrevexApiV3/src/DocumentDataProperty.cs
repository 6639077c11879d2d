/*
 * Wraps a native document-data property behind a managed class derived from ObjectProperty,
 * keeping its native pointer in a HandleRef. Each constructor gets a native pointer from
 * csharpapiv3PINVOKE. It hands an upcast copy to the base and keeps the original, marked as owned,
 * in swigCPtr. Overloads that take a name first build a temporary native GeoString, fill it, and
 * delete it once the native constructor returns. Each native call is followed by a
 * SWIGPendingException check, so errors recorded on the native side are thrown as managed
 * exceptions.
 */
namespace Syrevex.Api.V3 {
    using System;
    
    public class DocumentDataProperty : ObjectProperty {
        /// <summary>
        /// Pointer to the native object as this class, separate from the upcast pointer the base
        /// holds. It becomes a zero handle after Dispose. The HandleRef keeps this wrapper
        /// reachable while a call using it is running.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        
        /// <summary>
        /// Wraps an existing native pointer, and cMemoryOwn decides whether Dispose deletes it.
        /// DocumentDataProperty_SWIGUpcast converts the pointer for the ObjectProperty base, which
        /// gets the same ownership flag. swigCPtr keeps the unconverted pointer for the calls made
        /// by this class.
        /// </summary>
        public DocumentDataProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.DocumentDataProperty_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// Returns the handle native calls need for obj. A null obj yields a zero handle instead of
        /// throwing, so the copy constructor given null passes a zero pointer on.
        /// </summary>
        public static global::System.Runtime.InteropServices.HandleRef getCPtr(DocumentDataProperty obj) {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Runs Dispose when the wrapper is collected without an explicit call. Because Dispose
        /// suppresses finalization, this does not run after a manual Dispose.
        /// </summary>
        ~DocumentDataProperty() {
            Dispose();
        }
        
        /// <summary>
        /// Deletes the native object only when this wrapper owns it. swigCMemOwn is cleared before
        /// the delete, so a second call or the finalizer cannot delete it again. The handle is then
        /// zeroed, so later calls skip this block. SuppressFinalize and base.Dispose still run on
        /// every call.
        /// </summary>
        public override void Dispose() {
            lock(this) {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        csharpapiv3PINVOKE.delete_DocumentDataProperty(swigCPtr);
                    }
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }
        
        /// <summary>
        /// Creates a default native object owned by this wrapper. A native error during creation is
        /// rethrown here as a managed exception once the pointer has been wrapped.
        /// </summary>
        public DocumentDataProperty() : this(csharpapiv3PINVOKE.new_DocumentDataProperty__SWIG_0(), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Builds the native object for the name and readOnly overload. A null or empty name skips
        /// GeoString_setWCharT__SWIG_1, so the temporary stays as new_GeoString__SWIG_0 made it; a
        /// name such as "Title" is written into it first. The finally block deletes the temporary
        /// whether the native constructor returns or throws.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentDataProperty(string name, bool readOnly) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentDataProperty__SWIG_1(swigCptemp_wchar_t, readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        /// <summary>
        /// The helper runs inside this(...) because a constructor initializer can only hold an
        /// expression, and its returned pointer is wrapped as owned.
        /// </summary>
        public DocumentDataProperty(string name, bool readOnly) : this(SwigConstructDocumentDataProperty(name, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Same temporary-string steps as the helper above, but calls
        /// new_DocumentDataProperty__SWIG_2, which takes no readOnly flag.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentDataProperty(string name) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentDataProperty__SWIG_2(swigCptemp_wchar_t);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentDataProperty(string name) : this(SwigConstructDocumentDataProperty(name), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// The value is passed only as the native pointer from DataObject.getCPtr, and the managed
        /// value object is left as it is.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentDataProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentDataProperty__SWIG_3(swigCptemp_wchar_t, Syrevex.Api.V3.DataObject.getCPtr(value), readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentDataProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly) : this(SwigConstructDocumentDataProperty(name, value, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Same steps without readOnly, calling new_DocumentDataProperty__SWIG_4.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentDataProperty(string name, Syrevex.Api.V3.DataObject value) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentDataProperty__SWIG_4(swigCptemp_wchar_t, Syrevex.Api.V3.DataObject.getCPtr(value));
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentDataProperty(string name, Syrevex.Api.V3.DataObject value) : this(SwigConstructDocumentDataProperty(name, value), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// notifyOnChange is passed straight to new_DocumentDataProperty__SWIG_5 together with
        /// name, value and readOnly.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentDataProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly, bool notifyOnChange) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentDataProperty__SWIG_5(swigCptemp_wchar_t, Syrevex.Api.V3.DataObject.getCPtr(value), readOnly, notifyOnChange);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentDataProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructDocumentDataProperty(name, value, readOnly, notifyOnChange), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Copy constructor: passes other's native pointer to new_DocumentDataProperty__SWIG_6 and
        /// owns the pointer it returns.
        /// </summary>
        public DocumentDataProperty(Syrevex.Api.V3.DocumentDataProperty other) : this(csharpapiv3PINVOKE.new_DocumentDataProperty__SWIG_6(Syrevex.Api.V3.DocumentDataProperty.getCPtr(other)), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Asks the native object for its type string through swigCPtr, then checks for a recorded
        /// native error before returning.
        /// </summary>
        internal override string typeString() {
            string ret = csharpapiv3PINVOKE.DocumentDataProperty_typeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        public override string propertyTypeString() {
            string ret = csharpapiv3PINVOKE.DocumentDataProperty_propertyTypeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// Passes this object's pointer and other's pointer to DocumentDataProperty_setFrom, then
        /// rethrows any native error recorded during the call.
        /// </summary>
        public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
            csharpapiv3PINVOKE.DocumentDataProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
