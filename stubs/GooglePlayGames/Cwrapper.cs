// Stands in for the Play Games plugin's native C wrapper (its response status and the video
// manager's capture-capabilities calls): a response is a managed object that a GCHandle pointer
// stands for. Only what GetCaptureCapabilitiesResponse and the example call.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.Cwrapper
{
    public static class CommonErrorStatus
    {
        /// <summary>Positive values are successes, negative ones errors.</summary>
        public enum ResponseStatus
        {
            Succeeded = 1,
            SucceededFromCache = 2,
            Failed = -1,
            NotConnected = -2,
        }
    }

    public static class VideoManager
    {
        private class Response
        {
            public CommonErrorStatus.ResponseStatus status;
            public GCHandle capabilities;
        }

        /// <summary>
        /// Not a wrapper call: plays the native SDK, which makes a response and hands its pointer to
        /// a caller. A response that failed carries no capability data.
        /// </summary>
        public static IntPtr VideoManager_GetCaptureCapabilitiesResponse_Create(CommonErrorStatus.ResponseStatus status, object capabilities)
        {
            Response response = new Response { status = status };
            if (status > 0) {
                response.capabilities = GCHandle.Alloc(capabilities);
            }
            return GCHandle.ToIntPtr(GCHandle.Alloc(response));
        }

        private static Response Get(HandleRef self) => (Response)GCHandle.FromIntPtr(self.Handle).Target;

        public static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self)
        {
            Response response = Get(self);
            if (response.capabilities.IsAllocated) {
                response.capabilities.Free();
            }
            GCHandle.FromIntPtr(self.Handle).Free();
        }

        public static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self) => Get(self).status;

        public static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self)
        {
            Response response = Get(self);
            return response.capabilities.IsAllocated ? GCHandle.ToIntPtr(response.capabilities) : IntPtr.Zero;
        }
    }
}
