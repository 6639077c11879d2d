/*
 * Exposes native geometry, string and factory helpers as static C# methods, each forwarding its
 * arguments to a matching entry point on csharpapiv3PINVOKE. Wrapped objects cross the boundary as
 * handles taken with getCPtr, and native results come back either as plain values or as new
 * wrapper objects around returned pointers. After every native call the shared
 * SWIGPendingException state is checked, and any pending error is rethrown before a result is
 * used. Methods that take or return strings go through a native GeoString, which is read back as
 * UTF-16 text.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrevex.Api.V3 {
public class csharpapiv3 {
  public static float fclamp(float a, float m, float M) {
    float ret = csharpapiv3PINVOKE.fclamp(a, m, M);
    // The pending check must run right after the native call, so an error raised natively surfaces
    // here instead of being left for a later, unrelated call to throw.
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static GeoQuaternion Slerp(GeoQuaternion a, GeoQuaternion b, double t) {
    // The returned pointer is wrapped with true as the second argument, unlike theConverter, which
    // passes false for the pointer it receives.
    GeoQuaternion ret = new GeoQuaternion(csharpapiv3PINVOKE.Slerp(GeoQuaternion.getCPtr(a), GeoQuaternion.getCPtr(b), t), true);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double Abs2(GeoQuaternion arg0) {
    double ret = csharpapiv3PINVOKE.Abs2(GeoQuaternion.getCPtr(arg0));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double Abs_quat(GeoQuaternion arg0) {
    double ret = csharpapiv3PINVOKE.Abs_quat(GeoQuaternion.getCPtr(arg0));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string noTrStatW(SWIGTYPE_p_char16_t wstr, string latstr) {
    // The native call returns a string pointer that is wrapped in a HandleRef with no managed
    // owner, so GeoString_ucs2 can read it below.
    HandleRef cPtr = new HandleRef(null, csharpapiv3PINVOKE.noTrStatW(SWIGTYPE_p_char16_t.getCPtr(wstr), latstr));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    // Text is read only after the pending check, so an invalid handle from a failed call is never
    // read; a null result becomes "".
    string ret = Marshal.PtrToStringUni(csharpapiv3PINVOKE.GeoString_ucs2(cPtr));
    return ret ?? "";
  }

  public static void initEmpty(Transform3D arg0) {
    // Calls initEmpty__SWIG_0; the Vector3D overload below calls initEmpty__SWIG_1, so each
    // overload reaches its own native entry point.
    csharpapiv3PINVOKE.initEmpty__SWIG_0(Transform3D.getCPtr(arg0));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public static string MAM_NAME(Vector3D arg0) {
    string ret = csharpapiv3PINVOKE.MAM_NAME(Vector3D.getCPtr(arg0));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double abs(Vector3D arg0) {
    double ret = csharpapiv3PINVOKE.abs(Vector3D.getCPtr(arg0));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double abs2(Vector3D arg0) {
    double ret = csharpapiv3PINVOKE.abs2(Vector3D.getCPtr(arg0));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double det3(Vector3D arg0, Vector3D arg1, Vector3D arg2) {
    double ret = csharpapiv3PINVOKE.det3(Vector3D.getCPtr(arg0), Vector3D.getCPtr(arg1), Vector3D.getCPtr(arg2));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double scp(Vector3D arg0, Vector3D arg1) {
    double ret = csharpapiv3PINVOKE.scp(Vector3D.getCPtr(arg0), Vector3D.getCPtr(arg1));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static double dot(Vector3D arg0, Vector3D arg1) {
    double ret = csharpapiv3PINVOKE.dot(Vector3D.getCPtr(arg0), Vector3D.getCPtr(arg1));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vector3D cross(Vector3D arg0, Vector3D arg1) {
    Vector3D ret = new Vector3D(csharpapiv3PINVOKE.cross(Vector3D.getCPtr(arg0), Vector3D.getCPtr(arg1)), true);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void initEmpty(Vector3D arg0) {
    csharpapiv3PINVOKE.initEmpty__SWIG_1(Vector3D.getCPtr(arg0));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  public static void DeleteProxy(SWIGTYPE_p_IGeoFeature feature) {
    csharpapiv3PINVOKE.DeleteProxy(SWIGTYPE_p_IGeoFeature.getCPtr(feature));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Read once from the native getter when the class is first initialized, and never refreshed
  /// afterward.
  /// </summary>
  public static readonly int GEO_RGIIMAGE_H = csharpapiv3PINVOKE.GEO_RGIIMAGE_H_get();
  public static string makeValidPropertyName(string name) {
    // A temporary native GeoString carries the name across the boundary.
    HandleRef tempGeoString_name = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    // Null and empty names both skip the setter and leave the GeoString in the state
    // new_GeoString__SWIG_0 created it in.
    if (!string.IsNullOrEmpty(name)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempGeoString_name, name);
    try {
    // The call runs inside try so the finally block deletes the temporary GeoString even when the
    // pending check throws.
    HandleRef cPtr = new HandleRef(null, csharpapiv3PINVOKE.makeValidPropertyName(tempGeoString_name));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    string ret = Marshal.PtrToStringUni(csharpapiv3PINVOKE.GeoString_ucs2(cPtr));
    // A null pointer from the UTF-16 read is returned as "" rather than null.
    return ret ?? "";
    } finally { csharpapiv3PINVOKE.delete_GeoString(tempGeoString_name); }
  }

  /// <summary>
  /// Uses the same temporary GeoString and finally cleanup as makeValidPropertyName. Only kernelStr
  /// is converted, while className is passed directly as a managed string. The factory and flag
  /// wrappers go through getCPtr to the native call.
  /// </summary>
  public static bool getCADFactory_(string kernelStr, string className, SWIGTYPE_p_IPtrT_IGeoCADObjectFactory_t cadofact, SWIGTYPE_p_bool isGraniteCAD) {
    HandleRef tempGeoString_kernelStr = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(kernelStr)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempGeoString_kernelStr, kernelStr);
    try {
    bool ret = csharpapiv3PINVOKE.getCADFactory___SWIG_0(tempGeoString_kernelStr, className, SWIGTYPE_p_IPtrT_IGeoCADObjectFactory_t.getCPtr(cadofact), SWIGTYPE_p_bool.getCPtr(isGraniteCAD));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
    } finally { csharpapiv3PINVOKE.delete_GeoString(tempGeoString_kernelStr); }
  }

  /// <summary>
  /// Same as the overload above but without the flag argument, calling getCADFactory___SWIG_1.
  /// </summary>
  public static bool getCADFactory_(string kernelStr, string className, SWIGTYPE_p_IPtrT_IGeoCADObjectFactory_t cadofact) {
    HandleRef tempGeoString_kernelStr = new HandleRef(null, csharpapiv3PINVOKE.new_GeoString__SWIG_0());
    if (!string.IsNullOrEmpty(kernelStr)) csharpapiv3PINVOKE.GeoString_setWCharT__SWIG_1(tempGeoString_kernelStr, kernelStr);
    try {
    bool ret = csharpapiv3PINVOKE.getCADFactory___SWIG_1(tempGeoString_kernelStr, className, SWIGTYPE_p_IPtrT_IGeoCADObjectFactory_t.getCPtr(cadofact));
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
    } finally { csharpapiv3PINVOKE.delete_GeoString(tempGeoString_kernelStr); }
  }

  public static SWIGTYPE_p_mesh__IGeoMeshConverter theConverter() {
    IntPtr cPtr = csharpapiv3PINVOKE.theConverter();
    // A zero pointer becomes null rather than a wrapper around address zero, and a non-zero
    // pointer is wrapped with false as the second argument.
    SWIGTYPE_p_mesh__IGeoMeshConverter ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_mesh__IGeoMeshConverter(cPtr, false);
    if (csharpapiv3PINVOKE.SWIGPendingException.Pending) throw csharpapiv3PINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
