/*
 * Owns a native ESWrapper allocated in unmanaged memory, freeing that memory if construction
 * fails, and calls DestroyNative when disposed explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace EntitlementServices
{
    public partial class ESLibraryManaged : IDisposable
    {
        private unsafe ESWrapper* esLib;
        public unsafe ESLibraryManaged()
        {
            // Allocates 8 bytes; if ConstructWrapper throws, the finally block frees this block so
            // it does not leak, while a null allocation just leaves esLib null.
            ESWrapper* memory = (ESWrapper*)Module1.@new(8ul);
            bool constructed = false;
            ESWrapper* wrapper;
            try
            {
                wrapper = memory != null ? Module1.ConstructWrapper(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)memory, 8ul);
                }
            }
            esLib = wrapper;
            GC.KeepAlive(this);
        }
        private unsafe string Convert(char** str)
        {
            string result = Module1.ReadNullTerminated(str);
            GC.KeepAlive(this);
            return result;
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Native cleanup happens only on an explicit Dispose call; calls with false do
            // nothing.
            if (disposing)
            {
                DestroyNative();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
