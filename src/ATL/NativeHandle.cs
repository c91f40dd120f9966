/*
 * Wraps a four-byte native handle whose Release passes the handle pointer to Module1.bce.
 */
namespace ATL
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct NativeHandle
    {
        public static unsafe void Release(NativeHandle* handle)
        {
            Module1.bce(handle);
        }
    }
}
