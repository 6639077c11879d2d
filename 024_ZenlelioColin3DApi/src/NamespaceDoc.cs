namespace Zenlelio.Colin3D.Api
{
    /// <summary>
    /// The Colin3D.Api namespace contains classes and interfaces shared between the remote
    /// API client and the remote API service.
    /// </summary>
    class NamespaceDoc
    {
        // no implementation
    }
}

namespace Zenlelio.Colin3D.Api.TScan
{
    /// <summary>
    /// Holds no code; it mirrors the documentation placeholder of the parent namespace.
    /// </summary>
    class NamespaceDoc
    {
        // no implementation
    }
}
