using System;
using System.Runtime.InteropServices;

namespace EntitlementServices
{
    /// <summary>
    /// The 8-byte native wrapper object that ESLibraryManaged owns. It holds no state of its own: every call
    /// goes straight on to the entitlement core, as Module1's *Wrapper functions do.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ESWrapper
    {
    }
}

/// <summary>
/// The allocation and string helpers of the C++/CLI start-up code (Module1.cs, out of the build) that
/// ESLibraryManaged.cs calls.
/// </summary>
internal static unsafe partial class Module1
{
    internal static void* @new(ulong size) => (void*)Marshal.AllocHGlobal((IntPtr)(long)size);

    internal static void delete(void* memory, ulong size) => Marshal.FreeHGlobal((IntPtr)memory);

    internal static EntitlementServices.ESWrapper* ConstructWrapper(EntitlementServices.ESWrapper* memory)
    {
        *memory = default(EntitlementServices.ESWrapper);
        return memory;
    }

    internal static string ReadNullTerminated(char** from) => *from == null ? null : new string(*from);
}
