/*
 * Wraps a native document-group property as a managed ObjectProperty, holding the native pointer
 * in swigCPtr and an upcast copy in the base. Construction overloads differ only in which native
 * constructor they call and which of name, value, readOnly and notifyOnChange they pass. Named
 * overloads go through a static helper that makes, fills and frees a temporary native GeoString
 * around the native constructor call. Each native call is followed by a SWIGPendingException
 * check, and Dispose deletes the owned native object before the base releases its own handle.
 */
namespace Syrevex.Api.V3 {
    using System;
    
    public class DocumentGroupProperty : ObjectProperty {
        /// <summary>
        /// Native pointer typed as this class, kept apart from the upcast pointer in the base. It
        /// is reset to a zero handle by Dispose, and the HandleRef keeps the wrapper alive during
        /// each native call that uses it.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        
        /// <summary>
        /// Takes an existing native pointer. DocumentGroupProperty_SWIGUpcast gives the base the
        /// pointer it expects, with the same cMemoryOwn flag. swigCPtr stores the pointer as
        /// received.
        /// </summary>
        public DocumentGroupProperty(global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.DocumentGroupProperty_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// Yields the handle for native calls. For a null obj it returns a zero handle rather than
        /// throwing, which the copy constructor relies on when given null.
        /// </summary>
        public static global::System.Runtime.InteropServices.HandleRef getCPtr(DocumentGroupProperty obj) {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Safety net for wrappers never disposed explicitly. It does not run after Dispose, which
        /// calls GC.SuppressFinalize.
        /// </summary>
        ~DocumentGroupProperty() {
            Dispose();
        }
        
        /// <summary>
        /// Deletes the native object only if owned. The flag is cleared first so that repeated
        /// calls, or a finalizer run after a manual call, skip the delete. Zeroing the handle makes
        /// later calls skip the whole block, while base.Dispose runs on each call so the base's
        /// handle is released too.
        /// </summary>
        public override void Dispose() {
            lock(this) {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        csharpapiv3PINVOKE.delete_DocumentGroupProperty(swigCPtr);
                    }
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }
        
        /// <summary>
        /// Wraps a default native object as owned. Errors recorded during native creation are
        /// thrown here after wrapping.
        /// </summary>
        public DocumentGroupProperty() : this(csharpapiv3PINVOKE.new_DocumentGroupProperty__SWIG_0(), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Helper for the name and readOnly overload. For a null or empty name,
        /// GeoString_setWCharT__SWIG_1 is not called and the temporary keeps the state
        /// new_GeoString__SWIG_0 gave it. The finally block frees the temporary even when the
        /// native constructor throws.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentGroupProperty(string name, bool readOnly) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentGroupProperty__SWIG_1(swigCptemp_wchar_t, readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        /// <summary>
        /// The static helper is needed because the this(...) initializer accepts only one
        /// expression. The pointer it returns is owned by this wrapper.
        /// </summary>
        public DocumentGroupProperty(string name, bool readOnly) : this(SwigConstructDocumentGroupProperty(name, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Like the helper above, without readOnly, calling new_DocumentGroupProperty__SWIG_2.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentGroupProperty(string name) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentGroupProperty__SWIG_2(swigCptemp_wchar_t);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentGroupProperty(string name) : this(SwigConstructDocumentGroupProperty(name), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Passes value as the native pointer from DataObject.getCPtr, and the managed value object
        /// itself is not changed here.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentGroupProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentGroupProperty__SWIG_3(swigCptemp_wchar_t, Syrevex.Api.V3.DataObject.getCPtr(value), readOnly);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentGroupProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly) : this(SwigConstructDocumentGroupProperty(name, value, readOnly), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Same steps as the value overload, without readOnly, via
        /// new_DocumentGroupProperty__SWIG_4.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentGroupProperty(string name, Syrevex.Api.V3.DataObject value) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentGroupProperty__SWIG_4(swigCptemp_wchar_t, Syrevex.Api.V3.DataObject.getCPtr(value));
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentGroupProperty(string name, Syrevex.Api.V3.DataObject value) : this(SwigConstructDocumentGroupProperty(name, value), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Adds notifyOnChange, forwarded unchanged to new_DocumentGroupProperty__SWIG_5.
        /// </summary>
        private static global::System.IntPtr SwigConstructDocumentGroupProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly, bool notifyOnChange) {
            global::System.IntPtr tempWCharT = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
            global::System.Runtime.InteropServices.HandleRef swigCptemp_wchar_t = new global::System.Runtime.InteropServices.HandleRef(null, tempWCharT);
            if (!string.IsNullOrEmpty(name))
            {
              csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(swigCptemp_wchar_t, name);
            }
            try {
                return csharpapiv3PINVOKE.new_DocumentGroupProperty__SWIG_5(swigCptemp_wchar_t, Syrevex.Api.V3.DataObject.getCPtr(value), readOnly, notifyOnChange);
            } finally {
                csharpapiv3PINVOKE.delete_GeoString(swigCptemp_wchar_t);
            }
        }
        
        public DocumentGroupProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructDocumentGroupProperty(name, value, readOnly, notifyOnChange), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Copy constructor: hands other's pointer, or a zero pointer for null, to
        /// new_DocumentGroupProperty__SWIG_6 and owns the result.
        /// </summary>
        public DocumentGroupProperty(Syrevex.Api.V3.DocumentGroupProperty other) : this(csharpapiv3PINVOKE.new_DocumentGroupProperty__SWIG_6(Syrevex.Api.V3.DocumentGroupProperty.getCPtr(other)), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Reads the type string from the native object, then rethrows any error it recorded.
        /// </summary>
        internal override string typeString() {
            string ret = csharpapiv3PINVOKE.DocumentGroupProperty_typeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// Reads the property type string from the native side with the same error check.
        /// </summary>
        public override string propertyTypeString() {
            string ret = csharpapiv3PINVOKE.DocumentGroupProperty_propertyTypeString(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
        
        /// <summary>
        /// Passes this pointer and other's pointer to DocumentGroupProperty_setFrom, then throws
        /// any error the native side recorded.
        /// </summary>
        public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
            csharpapiv3PINVOKE.DocumentGroupProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
