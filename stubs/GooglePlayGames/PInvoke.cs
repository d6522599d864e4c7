// Stands in for the Play Games plugin's managed holders of native objects (BaseReferenceHolder,
// NativeVideoCapabilities): only what GetCaptureCapabilitiesResponse calls.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>Holds a native object's pointer and frees the object once.</summary>
    public abstract class BaseReferenceHolder : IDisposable
    {
        private readonly HandleRef self;
        private bool disposed;

        protected BaseReferenceHolder(IntPtr pointer)
        {
            self = new HandleRef(this, pointer);
        }

        protected HandleRef SelfPtr() => self;

        protected abstract void CallDispose(HandleRef selfPointer);

        public void Dispose()
        {
            if (!disposed) {
                disposed = true;
                CallDispose(self);
            }
        }
    }

    /// <summary>Wraps a response's video capability data, which the response owns.</summary>
    public class NativeVideoCapabilities
    {
        internal readonly IntPtr pointer;

        private NativeVideoCapabilities(IntPtr pointer)
        {
            this.pointer = pointer;
        }

        public static NativeVideoCapabilities FromPointer(IntPtr pointer) => pointer == IntPtr.Zero ? null : new NativeVideoCapabilities(pointer);
    }
}
