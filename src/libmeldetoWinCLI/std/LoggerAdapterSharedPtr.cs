/*
 * Mirrors a native shared pointer for logger adapters as an 8-byte struct. MoveConstruct transfers
 * its two 32-bit words from one instance to another and zeroes the source. Destruct releases the
 * held reference.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public unsafe struct LoggerAdapterSharedPtr
    {
        [SpecialName]
        public static void MoveConstruct(LoggerAdapterSharedPtr* pThis, LoggerAdapterSharedPtr* other)
        {
            // A null destination skips everything, leaving the source still owning its pointer.
            // Otherwise both words are copied and the source is zeroed, so exactly one instance
            // holds the reference.
            if (pThis != null)
            {
                *(int*)pThis = 0;
                *((int*)pThis + 1) = 0;
                *(int*)pThis = *(int*)other;
                *((int*)pThis + 1) = *((int*)other + 1);

                *(int*)other = 0;
                *((int*)other + 1) = 0;
            }
        }

        [SpecialName]
        public static void Destruct(LoggerAdapterSharedPtr* pThis)
        {
            // Releases the reference through the pointer base but does not free the struct's own
            // memory.
            NativeModule.ReleaseSharedPtr((LoggerAdapterPtrBase*)pThis);
        }
    }
}
