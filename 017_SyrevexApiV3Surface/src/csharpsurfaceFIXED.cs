namespace Syrevex.Api.V3.Surface {
class csharpsurfaceFIXED : csharpapiv3surfacePINVOKE {

	// Static initializer
   static csharpsurfaceFIXED() {
		// Running this static constructor creates the helpers that carry native exceptions and
		// strings into managed code.
		swigExceptionHelper = new SWIGExceptionHelper();
		swigStringHelper = new SWIGStringHelper();
		swigWStringHelper = new SWIGWStringHelper();
   }

	// Force initialisation of the statics that don't get initialised elsewhere in this source file.
	// Use as: Init();  This will then make sure the code is pulled in for the statics above.
	public static void Init() {}

}

}
