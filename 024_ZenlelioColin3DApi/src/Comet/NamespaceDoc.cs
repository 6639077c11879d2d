/*
 * Empty class with default internal access and no members.
 */
using System.Runtime.CompilerServices;

namespace Zenlelio.Colin3D.Api.Comet
{
    class NamespaceDoc
    {
    }
}
