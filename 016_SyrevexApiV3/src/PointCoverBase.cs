/*
 * Wraps a native point-cover mesh operation deriving from MeshModify, built empty or from a Mesh,
 * whose run call is forwarded to native code and checked for a pending native error. Dispose
 * deletes the native object only when owned, clears the handle and then releases the base class's
 * handle.
 */
namespace Syrevex.Api.V3
{
    using System;
    
    /// <summary>
    /// C# wrapper C++ <code>geoapi::mesh::PointCoverBase</code> class.
    /// </summary>
    public class PointCoverBase : MeshModify {
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;

        /// <summary>
        /// The base class gets the upcast pointer and this class keeps the raw one; both public
        /// constructors pass ownership as true.
        /// </summary>
        public PointCoverBase (global::System.IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.PointCoverBase_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        public static global::System.Runtime.InteropServices.HandleRef getCPtr(PointCoverBase obj) {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
    
        ~PointCoverBase() {
          Dispose();
        }

        public override void Dispose() {
          lock(this) {
              // Once the handle is zero, a second Dispose skips the delete, and clearing the
              // ownership flag first prevents a double delete.
              if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                  if(swigCMemOwn) {
                      swigCMemOwn = false;
                      csharpapiv3PINVOKE.delete_PointCoverBase(swigCPtr);
                  }
                  swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
              }
              global::System.GC.SuppressFinalize(this);
              base.Dispose();
          }
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::mesh::PointCoverBase::PointCoverBase()</code> constructor.
        /// </summary>
        public PointCoverBase() : this(csharpapiv3PINVOKE.new_PointCoverBase__SWIG_0(), true) {
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::mesh::PointCoverBase::PointCoverBase(geoapi::mesh::Mesh&amp; m)</code> constructor.
        /// </summary>
        public PointCoverBase(Mesh m) : this(csharpapiv3PINVOKE.new_PointCoverBase__SWIG_1(Mesh.getCPtr(m)), true) {
            // The mesh is passed by native handle only.
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// C# binding for C++ <code>geoapi::mesh::PointCoverBase::run()</code> method.
        /// </summary>
        public override void run() {
            // The native work is done by run through this class's pointer; an error raised there
            // becomes a managed exception in the next check.
            csharpapiv3PINVOKE.PointCoverBase_run(swigCPtr);
            if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
