// The native declarations of the Surface module (native library libcsharpapiv3surface, shipped with
// the host's engine), read off the wrappers' call sites, and their SWIG support as in the core
// module's csharpapiv3PINVOKE: the pending exception that every wrapper checks after its native
// call, and the helpers that register the callbacks through which the native module hands managed
// code its errors and strings. csharpsurfaceFIXED creates the helpers.
namespace Syrevex.Api.V3.Surface {

using System;
using System.Runtime.InteropServices;

internal class csharpapiv3surfacePINVOKE {
  const string L = "csharpapiv3surface";

  protected static SWIGExceptionHelper swigExceptionHelper;
  protected static SWIGStringHelper swigStringHelper;
  protected static SWIGWStringHelper swigWStringHelper;

  protected class SWIGExceptionHelper {
    public delegate void ExceptionDelegate(string message);
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    static ExceptionDelegate applicationDelegate = new ExceptionDelegate(SetPendingApplicationException);
    static ExceptionArgumentDelegate argumentDelegate = new ExceptionArgumentDelegate(SetPendingArgumentException);

    [DllImport(L)] static extern void SWIGRegisterExceptionCallbacks_csharpapiv3surface(ExceptionDelegate applicationDelegate, ExceptionArgumentDelegate argumentDelegate);

    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new ApplicationException(message));
    }
    static void SetPendingArgumentException(string message, string paramName) {
      SWIGPendingException.Set(new ArgumentException(message, paramName));
    }

    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_csharpapiv3surface(applicationDelegate, argumentDelegate);
    }
  }

  public class SWIGPendingException {
    [ThreadStatic]
    private static Exception pendingException = null;
    private static int numExceptionsPending = 0;

    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      }
    }

    // A second error before the wrapper's check keeps the first one.
    public static void Set(Exception e) {
      if (pendingException != null) return;
      pendingException = e;
      lock(typeof(csharpapiv3surfacePINVOKE)) {
        numExceptionsPending++;
      }
    }

    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(typeof(csharpapiv3surfacePINVOKE)) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  // Strings the engine returns are built by these callbacks: narrow (UTF-8) and wide (UTF-16).
  protected class SWIGStringHelper {
    public delegate string SWIGStringDelegate(string message);
    static SWIGStringDelegate stringDelegate = new SWIGStringDelegate(CreateString);

    [DllImport(L)] static extern void SWIGRegisterStringCallback_csharpapiv3surface(SWIGStringDelegate stringDelegate);

    static string CreateString(string cString) {
      return cString;
    }

    static SWIGStringHelper() {
      SWIGRegisterStringCallback_csharpapiv3surface(stringDelegate);
    }
  }

  protected class SWIGWStringHelper {
    public delegate string SWIGWStringDelegate(IntPtr message);
    static SWIGWStringDelegate wstringDelegate = new SWIGWStringDelegate(CreateWString);

    [DllImport(L)] static extern void SWIGRegisterWStringCallback_csharpapiv3surface(SWIGWStringDelegate wstringDelegate);

    static string CreateWString(IntPtr cString) {
      return Marshal.PtrToStringUni(cString);
    }

    static SWIGWStringHelper() {
      SWIGRegisterWStringCallback_csharpapiv3surface(wstringDelegate);
    }
  }

  [DllImport(L)] public static extern IntPtr ADPBrepStruct_SWIGUpcast(IntPtr a0);
  [DllImport(L)] public static extern IntPtr ADPBrepStruct_clsID();
  [DllImport(L)] public static extern void ADPBrepStruct_dumpGeoDocFile(HandleRef a0);
  [DllImport(L)] public static extern void ADPBrepStruct_readGeoDocFile(HandleRef a0, string a1);
  [DllImport(L)] public static extern void ADPBrepStruct_setIComplex2D(HandleRef a0, HandleRef a1);
  [DllImport(L)] public static extern void delete_ADPBrepStruct(HandleRef a0);
  [DllImport(L)] public static extern IntPtr new_ADPBrepStruct();
}

}
