/*
 * Wraps a native parallel-planes feature property behind a managed class that holds a handle to it
 * and forwards calls through the csharpapiv3PINVOKE layer. Each constructor taking a name first
 * runs a static helper. The helper builds a temporary native GeoString, copies the name into it,
 * calls the matching native constructor and deletes the temporary in a finally block. The
 * resulting pointer goes to the (IntPtr, bool) constructor, which gives the base class an upcast
 * pointer and keeps the original for this class's own calls. Every public constructor and every
 * method rethrows a pending native exception as a managed one.
 */
namespace Syrevex.Api.V3
{
	public class ParallelPlanesFeatureProperty : ObjectProperty
	{
		/// <summary>
		/// Pointer to this class's own native object; the base class holds the upcast pointer from
		/// ParallelPlanesFeatureProperty_SWIGUpcast instead.
		/// </summary>
		private System.Runtime.InteropServices.HandleRef swigCPtr;
		/// <summary>
		/// When cMemoryOwn is true, Dispose deletes the native object; when false, it only drops
		/// the handle. The base receives the upcast pointer so inherited ObjectProperty calls
		/// address the base part of the object.
		/// </summary>
		public ParallelPlanesFeatureProperty(System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ParallelPlanesFeatureProperty_SWIGUpcast(cPtr), cMemoryOwn)
		{
			this.swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
		}

		/// <summary>
		/// A null wrapper maps to a zero handle, so native calls receive IntPtr.Zero rather than
		/// the method throwing NullReferenceException.
		/// </summary>
		public static System.Runtime.InteropServices.HandleRef getCPtr(Syrevex.Api.V3.ParallelPlanesFeatureProperty obj)
		{
			return (obj == null) ? new System.Runtime.InteropServices.HandleRef((object) null, System.IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Runs only if Dispose was not called first, because Dispose suppresses finalization.
		/// </summary>
		~ParallelPlanesFeatureProperty()
		{
			Dispose();
		}

		public override void Dispose()
		{
			// Locking on the instance keeps an explicit Dispose and another caller from both
			// passing the handle check and deleting twice.
			lock (this)
			{
				if (this.swigCPtr.Handle != System.IntPtr.Zero)
				{
					if (this.swigCMemOwn)
					{
						// Ownership is cleared before the delete call, so a second pass through
						// this block cannot delete the same object again.
						this.swigCMemOwn = false;
						csharpapiv3PINVOKE.delete_ParallelPlanesFeatureProperty(this.swigCPtr);
					}
					// Zeroing the handle makes any later Dispose skip straight to the base
					// cleanup.
					this.swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
				}
				// The native object is already released or not owned, so the finalizer has nothing
				// left to do.
				System.GC.SuppressFinalize(this);
				base.Dispose();
			}
		}

		public ParallelPlanesFeatureProperty() : this(csharpapiv3PINVOKE.new_ParallelPlanesFeatureProperty__SWIG_0(), true)
		{
			// Native errors are recorded as pending instead of thrown across the boundary, so each
			// call checks and rethrows them here.
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static System.IntPtr SwigConstructParallelPlanesFeatureProperty(string name, bool readOnly)
		{
			System.IntPtr _iptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			System.Runtime.InteropServices.HandleRef _href_name = new System.Runtime.InteropServices.HandleRef((object) null, _iptr_name);
			// A null or empty name skips setWCharT, leaving the GeoString exactly as
			// new_GeoString__SWIG_0 created it.
			if (!string.IsNullOrEmpty(name))
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_href_name, name);
			try
			{
				return csharpapiv3PINVOKE.new_ParallelPlanesFeatureProperty__SWIG_1(_href_name, readOnly);
			}
			finally
			{
				// Runs whether or not the native constructor throws, so the temporary GeoString is
				// always freed.
				csharpapiv3PINVOKE.delete_GeoString(_href_name );
			}
		}

		public ParallelPlanesFeatureProperty(string name, bool readOnly) : this(SwigConstructParallelPlanesFeatureProperty(name, readOnly), true)
		{
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static System.IntPtr SwigConstructParallelPlanesFeatureProperty(string name)
		{
			System.IntPtr _iptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			System.Runtime.InteropServices.HandleRef _href_name = new System.Runtime.InteropServices.HandleRef((object) null, _iptr_name);
			if (!string.IsNullOrEmpty(name))
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_href_name, name);
			try
			{
				return csharpapiv3PINVOKE.new_ParallelPlanesFeatureProperty__SWIG_2(_href_name);
			}
			finally
			{
				csharpapiv3PINVOKE.delete_GeoString(_href_name );
			}
		}

		public ParallelPlanesFeatureProperty(string name) : this(SwigConstructParallelPlanesFeatureProperty(name), true)
		{
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static System.IntPtr SwigConstructParallelPlanesFeatureProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly)
		{
			System.IntPtr _iptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			System.Runtime.InteropServices.HandleRef _href_name = new System.Runtime.InteropServices.HandleRef((object) null, _iptr_name);
			if (!string.IsNullOrEmpty(name))
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_href_name, name);
			try
			{
				// A null value becomes a zero pointer through DataObject.getCPtr; it is not
				// rejected on the managed side.
				return csharpapiv3PINVOKE.new_ParallelPlanesFeatureProperty__SWIG_3(_href_name, Syrevex.Api.V3.DataObject.getCPtr(value), readOnly);
			}
			finally
			{
				csharpapiv3PINVOKE.delete_GeoString(_href_name );
			}
		}

		public ParallelPlanesFeatureProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly) : this(SwigConstructParallelPlanesFeatureProperty(name, value, readOnly), true)
		{
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static System.IntPtr SwigConstructParallelPlanesFeatureProperty(string name, Syrevex.Api.V3.DataObject value)
		{
			System.IntPtr _iptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			System.Runtime.InteropServices.HandleRef _href_name = new System.Runtime.InteropServices.HandleRef((object) null, _iptr_name);
			if (!string.IsNullOrEmpty(name))
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_href_name, name);
			try
			{
				return csharpapiv3PINVOKE.new_ParallelPlanesFeatureProperty__SWIG_4(_href_name, Syrevex.Api.V3.DataObject.getCPtr(value));
			}
			finally
			{
				csharpapiv3PINVOKE.delete_GeoString(_href_name );
			}
		}

		public ParallelPlanesFeatureProperty(string name, Syrevex.Api.V3.DataObject value) : this(SwigConstructParallelPlanesFeatureProperty(name, value), true)
		{
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		private static System.IntPtr SwigConstructParallelPlanesFeatureProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly, bool notifyOnChange)
		{
			System.IntPtr _iptr_name = csharpapiv3PINVOKE.new_GeoString__SWIG_0();
			System.Runtime.InteropServices.HandleRef _href_name = new System.Runtime.InteropServices.HandleRef((object) null, _iptr_name);
			if (!string.IsNullOrEmpty(name))
				csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(_href_name, name);
			try
			{
				// Same flow as the other helpers, with notifyOnChange passed through unchanged.
				return csharpapiv3PINVOKE.new_ParallelPlanesFeatureProperty__SWIG_5(_href_name, Syrevex.Api.V3.DataObject.getCPtr(value), readOnly, notifyOnChange);
			}
			finally
			{
				csharpapiv3PINVOKE.delete_GeoString(_href_name );
			}
		}

		public ParallelPlanesFeatureProperty(string name, Syrevex.Api.V3.DataObject value, bool readOnly, bool notifyOnChange) : this(SwigConstructParallelPlanesFeatureProperty(name, value, readOnly, notifyOnChange), true)
		{
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Copy constructor; a null other reaches the native constructor as a zero pointer via
		/// getCPtr.
		/// </summary>
		public ParallelPlanesFeatureProperty(Syrevex.Api.V3.ParallelPlanesFeatureProperty other) : this(csharpapiv3PINVOKE.new_ParallelPlanesFeatureProperty__SWIG_6(Syrevex.Api.V3.ParallelPlanesFeatureProperty.getCPtr(other)), true)
		{
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}

		internal override string typeString()
		{
			// Like the other members, uses this class's own pointer rather than the base's upcast
			// one.
			string ret = csharpapiv3PINVOKE.ParallelPlanesFeatureProperty_typeString(this.swigCPtr);
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override string propertyTypeString()
		{
			string ret = csharpapiv3PINVOKE.ParallelPlanesFeatureProperty_propertyTypeString(this.swigCPtr);
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		public override void setFrom(SWIGTYPE_p_IGeoProperty other)
		{
			// other is converted through SWIGTYPE_p_IGeoProperty.getCPtr before the call, and the
			// result is checked for a pending exception afterward.
			csharpapiv3PINVOKE.ParallelPlanesFeatureProperty_setFrom(this.swigCPtr, SWIGTYPE_p_IGeoProperty.getCPtr(other));
			if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
		}
	}
}
