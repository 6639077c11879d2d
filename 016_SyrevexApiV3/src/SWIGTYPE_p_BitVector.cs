/*
 * Keeps a native pointer that callers can only store and pass back through getCPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class SWIGTYPE_p_BitVector {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_BitVector(IntPtr cPtr, bool futureUse) {
    // Pairing this wrapper with the pointer keeps the wrapper alive while the handle is in a
    // native call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  public SWIGTYPE_p_BitVector() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_BitVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
