/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Syrevex.Api.V3.Surface {
public class csharpapiv3surface {
}

}
