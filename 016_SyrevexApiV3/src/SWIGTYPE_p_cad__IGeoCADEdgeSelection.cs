/*
 * Carries a native pointer as an opaque handle that only moves between native calls, and nothing
 * here dereferences it.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class SWIGTYPE_p_cad__IGeoCADEdgeSelection {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_cad__IGeoCADEdgeSelection(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public SWIGTYPE_p_cad__IGeoCADEdgeSelection() {
    // The parameterless form holds a zero pointer with no owning wrapper.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_cad__IGeoCADEdgeSelection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
