namespace Syrevex.Api.V3
{
using System;
using System.Runtime.InteropServices;

/// <summary> An interface for tracking the events of a sample update. In addition to the
/// standard begin-modify-end tracking, the sample updater also recieves an
/// indication of which samples were modified. Certain collection types (such
/// as Points) may notify observers of updates to the collection. Those types
/// of collections may efficiently notify their observers of multiple to updates
/// by using the observer pattern described here. </summary>
public class PointsSampleUpdater : global::System.IDisposable
{
  /// <summary>
  /// This type owns its handle directly, with no base wrapper sharing the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Public so other code can take or drop ownership; only an owning wrapper deletes the native
  /// object on Dispose.
  /// </summary>
  public bool swigCMemOwn;
  
  public PointsSampleUpdater(IntPtr cPtr, bool cMemoryOwn)
  {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef( this, cPtr );
  }
  
  public static HandleRef getCPtr(PointsSampleUpdater obj)
  {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  ~PointsSampleUpdater() 
  {
    Dispose();
  }
  
  public virtual void Dispose()
  {
    // Locking on the instance serializes finalizer and explicit disposal; the zeroed handle makes
    // repeat calls do nothing.
    lock(this) 
    {
      if( swigCPtr.Handle != IntPtr.Zero ) 
      {
        if( swigCMemOwn ) 
        {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_PointsSampleUpdater(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The updater is created for one Points object and always owns the resulting native updater.
  /// </summary>
  public PointsSampleUpdater(Points arg0) : this(csharpapiv3PINVOKE.new_PointsSampleUpdater(Points.getCPtr(arg0)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary> \brief Called whenever an operation with multiple samples is just starting
  /// to update. This method corresponds to the Points::beginPoints()
  /// call. </summary>
  public virtual bool begin() {
    bool ret	= csharpapiv3PINVOKE.PointsSampleUpdater_begin(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary> \brief Called whenever an operation with multiple samples is finished
  /// updating. This method corresponds to the Points::endPoints()
  /// call. </summary>
  public virtual bool end() {
    bool ret	= csharpapiv3PINVOKE.PointsSampleUpdater_end(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
