/*
 * Wraps a native object behind a HandleRef. The parameterless constructor creates a native
 * instance that the wrapper owns. Dispose or the finalizer deletes the native object once, and
 * only when the wrapper owns it, then zeroes the handle.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class UndoRedo :  IDisposable {
  public enum LimitType {
    MemoryLimit, StackSizeLimit
  }

  public enum Status {
    Normal, Deleted, End
  }

  public UndoRedo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static System.Runtime.InteropServices.HandleRef getCPtr(UndoRedo obj)
  {
    // A null wrapper maps to a zero handle, so native calls get a null pointer.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UndoRedo()
  {
    Dispose();
  }

  public virtual void Dispose()
  {
    lock(this)
    {
      if(swigCPtr.Handle != IntPtr.Zero)
      {
        if(swigCMemOwn)
        {
          // Ownership is cleared before the delete, so a later Dispose skips deleting again.
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_UndoRedo(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public UndoRedo() : this(csharpapiv3PINVOKE.new_UndoRedo(), true) {
    // Errors raised on the native side surface here as managed exceptions.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  private HandleRef swigCPtr;
  public bool swigCMemOwn;
}

}
