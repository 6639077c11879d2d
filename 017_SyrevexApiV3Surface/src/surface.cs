/*
 * Forces the helper statics to initialise, then invokes each public method named
 * registerTypeConversion on this assembly's types.
 */
namespace Syrevex.Api.V3.Surface {
using System;
using System.Reflection;

public class Surface {
  public static void Initialize() {
	csharpsurfaceFIXED.Init();
    foreach (Type type in (Assembly.GetExecutingAssembly()).GetTypes()) {
      MethodInfo mi = type.GetMethod("registerTypeConversion");
      if(mi != null) {
        // The null target and argument list mean each match must be static and take no parameters.
        mi.Invoke(null, null);
      }
    }
  }
}

}
