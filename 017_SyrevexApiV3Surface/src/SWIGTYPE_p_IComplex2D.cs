/*
 * Wraps an opaque native pointer for passing to unmanaged calls, with no members for reading what
 * it points to.
 */
namespace Syrevex.Api.V3.Surface {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_IComplex2D {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_IComplex2D(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public SWIGTYPE_p_IComplex2D() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_IComplex2D obj) {
    // A null wrapper maps to a zero pointer with no owner.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
