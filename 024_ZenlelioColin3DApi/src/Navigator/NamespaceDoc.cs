/*
 * Declares an empty internal class with no members in this namespace.
 */
namespace Zenlelio.Colin3D.Api.Navigator
{
    internal class NamespaceDoc
    {
    }
}
