/*
 * Wraps a native dimension-measuring object held by pointer and forwards each call through
 * csharpapiv3PINVOKE, throwing any exception that is pending after the call. The ownership flag
 * decides whether Dispose deletes the native object or only drops the handle. GetInstance wraps
 * the pointers it gets as not owned, so disposing those wrappers never deletes the native
 * instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {
  public class MeshDimBase : IDisposable {
    /// <summary>
    /// Tying the handle to this wrapper keeps the wrapper reachable while a native call is using
    /// the pointer. Dispose sets it to zero.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// This flag is cleared before delete_MeshDimBase runs, so a later Dispose or the finalizer
    /// cannot delete the same object twice.
    /// </summary>
    public bool swigCMemOwn;

    public MeshDimBase(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero pointer, so native calls receive zero rather than the wrapper
    /// throwing.
    /// </summary>
    public static HandleRef getCPtr(MeshDimBase obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~MeshDimBase() {
      Dispose();
    }

    public virtual void Dispose() {
      // The lock stops an explicit Dispose and another caller from both reaching the delete.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            csharpapiv3PINVOKE.delete_MeshDimBase(swigCPtr);
          }
          // The handle is zeroed even when it is not owned, so methods called later pass a zero
          // pointer.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public enum DimType {
      Linear_VV = 0,
      Linear_VL = 1,
      Linear_VF = 2,
      Linear_LL = 3,
      Linear_LF = 4,
      Linear_FF = 5,
      Linear_AA = 6,
      Angular_LL = 7,
      Angular_LF = 8,
      Angular_FF = 9,
      Angular_VVV = 10,
      Radial_VVV = 11,
      Radial_A = 12,
      Num_DimType = 13
    }

    public static MeshDimBase GetInstance(MeshDimBase.DimType dimType) {
      IntPtr cPtr = csharpapiv3PINVOKE.MeshDimBase_GetInstance((int)dimType);
      // A zero pointer yields null. A pending exception still throws, and the wrapper built here
      // is discarded.
      MeshDimBase ret = (cPtr == IntPtr.Zero) ? null : new MeshDimBase(cPtr, false);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public static void ClearInstance() {
      // Wrappers obtained earlier from GetInstance keep their stored pointers, because nothing
      // here resets them.
      csharpapiv3PINVOKE.MeshDimBase_ClearInstance();
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual bool SetPointData(Vector3DArray pickedPts) {
      bool ret = csharpapiv3PINVOKE.MeshDimBase_SetPointData(swigCPtr, Vector3DArray.getCPtr(pickedPts));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual bool SetLineData(Vector3DArray pickedLines) {
      bool ret = csharpapiv3PINVOKE.MeshDimBase_SetLineData(swigCPtr, Vector3DArray.getCPtr(pickedLines));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual bool SetPlaneData(Vector3DArray pickedPlanes) {
      bool ret = csharpapiv3PINVOKE.MeshDimBase_SetPlaneData(swigCPtr, Vector3DArray.getCPtr(pickedPlanes));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual bool ValidateData() {
      bool ret = csharpapiv3PINVOKE.MeshDimBase_ValidateData(swigCPtr);
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual bool Calc(SWIGTYPE_p_double dimOverall, SWIGTYPE_p_double dimX, SWIGTYPE_p_double dimY, SWIGTYPE_p_double dimZ, Vector3D dimCenter, Vector3DArray newPts) {
      // Each argument is passed as its handle. A null argument becomes a zero pointer through
      // getCPtr.
      bool ret = csharpapiv3PINVOKE.MeshDimBase_Calc(swigCPtr, SWIGTYPE_p_double.getCPtr(dimOverall), SWIGTYPE_p_double.getCPtr(dimX), SWIGTYPE_p_double.getCPtr(dimY), SWIGTYPE_p_double.getCPtr(dimZ), Vector3D.getCPtr(dimCenter), Vector3DArray.getCPtr(newPts));
      if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
