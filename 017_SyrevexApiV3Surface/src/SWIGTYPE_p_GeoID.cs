/*
 * Holds an opaque native pointer in a HandleRef, which keeps this wrapper reachable while the
 * pointer is used by unmanaged code.
 */
namespace Syrevex.Api.V3.Surface {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_GeoID {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_GeoID(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public SWIGTYPE_p_GeoID() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_GeoID obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
