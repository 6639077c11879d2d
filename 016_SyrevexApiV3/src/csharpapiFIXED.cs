namespace Syrevex.Api.V3 {
// The module initializer that GeoApi.Initialize calls first, in the shape of the Surface module's
// csharpsurfaceFIXED: its static constructor creates the helpers that carry native exceptions and
// strings into managed code.
class csharpapiFIXED : csharpapiv3PINVOKE {

	static csharpapiFIXED() {
		swigExceptionHelper = new SWIGExceptionHelper();
		swigStringHelper = new SWIGStringHelper();
		swigWStringHelper = new SWIGWStringHelper();
	}

	// Runs the static constructor above.
	public static void Init() {}

}

}
