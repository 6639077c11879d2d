/*
 * Wraps a native iterator over bytes as a managed Primitive. The instance is created either over a
 * native stack handle or empty. Going by the member comments, nextItem advances and returns false
 * when no items remain, and currentItem reads the item at the current position. Each call forwards
 * to the native side and then throws any pending native error. Dispose frees the native object
 * only when this wrapper owns it.
 */
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

public class ByteIter : Primitive {
  /// <summary>
  /// Pointer typed as ByteIter; the base class receives the upcast form, and Dispose sets this one
  /// to zero.
  /// </summary>
  private HandleRef swigCPtr;

  public ByteIter(IntPtr cPtr, bool cMemoryOwn) : base(csharpapiv3PINVOKE.ByteIter_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ByteIter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ByteIter() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, and clearing the flag before the delete, keep repeated Dispose calls from freeing
    // the object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          csharpapiv3PINVOKE.delete_ByteIter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The stack is passed by its native handle, and the new native iterator is owned by this
  /// wrapper.
  /// </summary>
  public ByteIter(SWIGTYPE_p_IterStackT_unsigned_char_t stack) : this(csharpapiv3PINVOKE.new_ByteIter__SWIG_0(SWIGTYPE_p_IterStackT_unsigned_char_t.getCPtr(stack)), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public ByteIter() : this(csharpapiv3PINVOKE.new_ByteIter__SWIG_1(), true) {
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// <para>Returns the number of items in the iterator.</para>
  /// </summary>
  public virtual int length() {
    int ret = csharpapiv3PINVOKE.ByteIter_length(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// <para>Moves the iterator to the next member or returns false if no more objects exist.</para>
  /// </summary>
  public virtual bool nextItem() {
    // Per the summary above, call this before currentItem and stop once it returns false.
    bool ret = csharpapiv3PINVOKE.ByteIter_nextItem(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// <para>Gets the current item.</para>
  /// </summary>
  public virtual byte currentItem() {
    byte ret = csharpapiv3PINVOKE.ByteIter_currentItem(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards to the native reset, then applies the same pending-error check as the other members.
  /// </summary>
  public virtual void reset() {
    csharpapiv3PINVOKE.ByteIter_reset(swigCPtr);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }
}

}
