// The native-call support of csharpapiv3PINVOKE (SWIG convention): the pending exception that every
// wrapper checks after its native call, and the helpers that register the callbacks through which
// the native engine (libcsharpapiv3) hands managed code its errors and strings. csharpapiFIXED
// creates the helpers; the native declarations themselves are in csharpapiv3PINVOKE.Native.cs.
namespace Syrevex.Api.V3 {

using System;
using System.Runtime.InteropServices;

internal partial class csharpapiv3PINVOKE {
  const string L = "csharpapiv3";

  protected static SWIGExceptionHelper swigExceptionHelper;
  protected static SWIGStringHelper swigStringHelper;
  protected static SWIGWStringHelper swigWStringHelper;

  protected class SWIGExceptionHelper {
    public delegate void ExceptionDelegate(string message);
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    static ExceptionDelegate applicationDelegate = new ExceptionDelegate(SetPendingApplicationException);
    static ExceptionArgumentDelegate argumentDelegate = new ExceptionArgumentDelegate(SetPendingArgumentException);

    [DllImport(L)] static extern void SWIGRegisterExceptionCallbacks_csharpapiv3(ExceptionDelegate applicationDelegate, ExceptionArgumentDelegate argumentDelegate);

    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new ApplicationException(message));
    }
    static void SetPendingArgumentException(string message, string paramName) {
      SWIGPendingException.Set(new ArgumentException(message, paramName));
    }

    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_csharpapiv3(applicationDelegate, argumentDelegate);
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
      lock(typeof(csharpapiv3PINVOKE)) {
        numExceptionsPending++;
      }
    }

    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(typeof(csharpapiv3PINVOKE)) {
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

    [DllImport(L)] static extern void SWIGRegisterStringCallback_csharpapiv3(SWIGStringDelegate stringDelegate);

    static string CreateString(string cString) {
      return cString;
    }

    static SWIGStringHelper() {
      SWIGRegisterStringCallback_csharpapiv3(stringDelegate);
    }
  }

  protected class SWIGWStringHelper {
    public delegate string SWIGWStringDelegate(IntPtr message);
    static SWIGWStringDelegate wstringDelegate = new SWIGWStringDelegate(CreateWString);

    [DllImport(L)] static extern void SWIGRegisterWStringCallback_csharpapiv3(SWIGWStringDelegate wstringDelegate);

    static string CreateWString(IntPtr cString) {
      return Marshal.PtrToStringUni(cString);
    }

    static SWIGWStringHelper() {
      SWIGRegisterWStringCallback_csharpapiv3(wstringDelegate);
    }
  }
}

}
