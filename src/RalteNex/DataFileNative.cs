using System;
using System.Runtime.InteropServices;

namespace RalteNex
{
    /// <summary>
    /// The block of native memory a DataFile holds from construction until disposal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 776)]
    internal struct UMDataFile
    {
    }

    public partial class DataFile
    {
        /// <summary>
        /// Frees the native file block; called from Dispose(true), after which the handle is null.
        /// </summary>
        private unsafe void ReleaseNativeFile()
        {
            if (this.umPdrFile != null)
            {
                Module1.@delete(this.umPdrFile);
                this.umPdrFile = null;
            }
        }
    }
}

/// <summary>
/// The module's native helpers: allocation, construction and release of native blocks.
/// </summary>
internal static unsafe class Module1
{
    public static void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    public static void @delete(void* memory)
    {
        Marshal.FreeHGlobal(new IntPtr(memory));
    }

    /// <summary>
    /// Constructs an empty file object in place and returns it.
    /// </summary>
    public static RalteNex.UMDataFile* ConstructUMDataFile(RalteNex.UMDataFile* memory)
    {
        *memory = new RalteNex.UMDataFile();
        return memory;
    }

    /// <summary>
    /// Releases a handle: its value is cleared.
    /// </summary>
    public static void bce(ATL.NativeHandle* handle)
    {
        *handle = new ATL.NativeHandle();
    }
}
