/*
 * Empty internal class in the Photogrammetry namespace, with no members or behaviour.
 */
namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    internal class NamespaceDoc
    {
    }
}
