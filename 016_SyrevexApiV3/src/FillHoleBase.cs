/*
 * Wraps a native hole-filling mesh operation derived from MeshModify, created either empty or
 * bound to a Mesh and executed through run. It uses the same owned-pointer pattern as
 * FileSaveOptionsProperty: the delete call happens at most once, and each native call is followed
 * by a pending-exception check. Three integer constants are read from native code.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class FillHoleBase : MeshModify {
  private HandleRef swigCPtr;

  public FillHoleBase(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.FillHoleBase_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(FillHoleBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FillHoleBase() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_FillHoleBase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public FillHoleBase() : this(csharpapiv3PINVOKE.new_FillHoleBase__SWIG_0(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The mesh reaches native code as a handle from Mesh.getCPtr, so a null m becomes a zero
  /// pointer.
  /// </summary>
  public FillHoleBase(Mesh m) : this(csharpapiv3PINVOKE.new_FillHoleBase__SWIG_1(Mesh.getCPtr(m)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The work itself happens in FillHoleBase_run. An exception left pending by that call is thrown
  /// here afterwards.
  /// </summary>
  public override void run() {
    csharpapiv3PINVOKE.FillHoleBase_run(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each of these readonly fields is filled by one native getter call when the type is initialised
  /// and cannot be reassigned from managed code.
  /// </summary>
  public readonly static int Curvature = csharpapiv3PINVOKE.FillHoleBase_Curvature_get();
  public readonly static int Flat = csharpapiv3PINVOKE.FillHoleBase_Flat_get();
  public readonly static int Tangent = csharpapiv3PINVOKE.FillHoleBase_Tangent_get();
}

}
