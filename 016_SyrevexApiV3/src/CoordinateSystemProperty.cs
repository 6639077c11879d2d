/*
 * Wraps a native coordinate-system property object in a managed class that calls into native code
 * through P/Invoke. Each constructor gets a native pointer and chains to the (IntPtr, bool)
 * constructor. That constructor gives the base class the upcast pointer and keeps the original
 * pointer for this type's own calls. After every native call, a pending native exception is
 * checked and rethrown as a managed exception. Dispose frees the native object only when this
 * wrapper owns it, then hands off to the base class.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Syrevex.Api.V3 {
	public class CoordinateSystemProperty : ObjectProperty {
		/// <summary>
		/// Hides the base field so that calls specific to this type use the pointer as it came from
		/// native code, while the base keeps the upcast pointer.
		/// </summary>
		private new HandleRef swigCPtr;

		/// <summary>
		/// When cMemoryOwn is true, Dispose deletes the native object; when false, the caller keeps
		/// responsibility for it.
		/// </summary>
		public CoordinateSystemProperty(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.CoordinateSystemProperty_SWIGUpcast(cPtr), cMemoryOwn) {
			swigCPtr = new HandleRef(this, cPtr);
		}

		public static HandleRef getCPtr(CoordinateSystemProperty obj) {
			// A null wrapper maps to a zero handle, so native calls get a null pointer instead of
			// the managed code throwing.
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		~CoordinateSystemProperty() {
			// Frees an owned native object if the caller never called Dispose.
			Dispose();
		}

		public override void Dispose() {
			// The lock serializes concurrent Dispose calls, such as an explicit call racing the
			// finalizer.
			lock(this) {
				if(swigCPtr.Handle != IntPtr.Zero) {
					if(swigCMemOwn) {
						// Clearing ownership before the delete, and zeroing the handle afterwards,
						// makes a second Dispose a no-op instead of a double delete.
						swigCMemOwn = false;
						csharpapiv3PINVOKE.delete_CoordinateSystemProperty(swigCPtr);
					}
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
        // The native resources are already released here, so the finalizer is no longer needed.
        GC.SuppressFinalize(this);
        base.Dispose();
			}
		}

		public CoordinateSystemProperty() : this(csharpapiv3PINVOKE.new_CoordinateSystemProperty__SWIG_0(), true) {
			// The native constructor reports failure through a pending-exception flag, which must
			// be checked before the object is used.
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Builds a temporary native string for the name; a null or empty name skips the set call
		/// and leaves the string as it was constructed. The finally block deletes the string
		/// whether the native constructor returns or throws, so this wrapper never keeps ownership
		/// of it.
		/// </summary>
		private static IntPtr SwigConstructCoordinateSystemProperty(String name, bool readOnly) {
			IntPtr nameCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			HandleRef nameRef = new HandleRef(null, nameCPtr);
			if (!String.IsNullOrEmpty(name)) {
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
			}
			try {
				return csharpapiv3PINVOKE.new_CoordinateSystemProperty__SWIG_1(nameRef, readOnly);
			} finally {
				csharpapiv3PINVOKE.delete_GeoString(nameRef);
			}
		}

		public CoordinateSystemProperty(String name, bool readOnly) : this(SwigConstructCoordinateSystemProperty(name, readOnly), true) {
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static IntPtr SwigConstructCoordinateSystemProperty(String name) {
			IntPtr nameCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			HandleRef nameRef = new HandleRef(null, nameCPtr);
			if (!String.IsNullOrEmpty(name)) {
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
			}
			try {
				return csharpapiv3PINVOKE.new_CoordinateSystemProperty__SWIG_2(nameRef);
			} finally {
				csharpapiv3PINVOKE.delete_GeoString(nameRef);
			}
		}

		public CoordinateSystemProperty(String name) : this(SwigConstructCoordinateSystemProperty(name), true) {
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static IntPtr SwigConstructCoordinateSystemProperty(String name, DataObject value, bool readOnly) {
			IntPtr nameCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			HandleRef nameRef = new HandleRef(null, nameCPtr);
			if (!String.IsNullOrEmpty(name)) {
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
			}
			try {
				// The value is passed by its native handle, alongside the name and the read-only
				// flag.
				return csharpapiv3PINVOKE.new_CoordinateSystemProperty__SWIG_3(nameRef, DataObject.getCPtr(value), readOnly);
			} finally {
				csharpapiv3PINVOKE.delete_GeoString(nameRef);
			}
		}

		public CoordinateSystemProperty(String name, DataObject value, bool readOnly) : this(SwigConstructCoordinateSystemProperty(name, value, readOnly), true) {
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static IntPtr SwigConstructCoordinateSystemProperty(String name, DataObject value) {
			IntPtr nameCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			HandleRef nameRef = new HandleRef(null, nameCPtr);
			if (!String.IsNullOrEmpty(name)) {
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
			}
			try {
				return csharpapiv3PINVOKE.new_CoordinateSystemProperty__SWIG_4(nameRef, DataObject.getCPtr(value));
			} finally {
				csharpapiv3PINVOKE.delete_GeoString(nameRef);
			}
		}

		public CoordinateSystemProperty(String name, DataObject value) : this(SwigConstructCoordinateSystemProperty(name, value), true) {
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static IntPtr SwigConstructCoordinateSystemProperty(String name, DataObject value, bool readOnly, bool notifyOnChange) {
			IntPtr nameCPtr = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			HandleRef nameRef = new HandleRef(null, nameCPtr);
			if (!String.IsNullOrEmpty(name)) {
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(nameRef, name);
			}
			try {
				// This overload also forwards notifyOnChange to the native constructor.
				return csharpapiv3PINVOKE.new_CoordinateSystemProperty__SWIG_5(nameRef, DataObject.getCPtr(value), readOnly, notifyOnChange);
			} finally {
				csharpapiv3PINVOKE.delete_GeoString(nameRef);
			}
		}

		public CoordinateSystemProperty(String name, DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructCoordinateSystemProperty(name, value, readOnly, notifyOnChange), true) {
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Copy constructor: the native side copies other, and a null other reaches native code as
		/// a zero pointer through getCPtr.
		/// </summary>
		public CoordinateSystemProperty(CoordinateSystemProperty other) : this(csharpapiv3PINVOKE.new_CoordinateSystemProperty__SWIG_6(CoordinateSystemProperty.getCPtr(other)), true) {
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		internal override string typeString() {
			// Returns the type string that native code reports for this object.
			string ret = csharpapiv3PINVOKE.CoordinateSystemProperty_typeString(swigCPtr);
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override string propertyTypeString() {
			string ret = csharpapiv3PINVOKE.CoordinateSystemProperty_propertyTypeString(swigCPtr);
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override void setFrom(SWIGTYPE_p_IGeoProperty other) {
			// Copies state from another property through native code; afterwards any native error
			// surfaces as a managed exception.
			csharpapiv3PINVOKE.CoordinateSystemProperty_setFrom(swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}
	}
}
