/*
 * Carries a native pointer as an opaque handle, with no access to the value behind it.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {

public class SWIGTYPE_p_bool {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_bool(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public SWIGTYPE_p_bool() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_bool obj) {
    // A null wrapper maps to a zero pointer, so native code receives null instead of the call
    // failing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
