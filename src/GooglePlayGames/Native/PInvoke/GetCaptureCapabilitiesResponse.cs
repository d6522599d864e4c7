using System;
using System.Runtime.InteropServices;
using GooglePlayGames.Native.Cwrapper;

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>
    /// Wraps the GetCaptureCapabilitiesResponse object, which is returned from
    /// VideoManager::GetCaptureCapabilities. This holds information related to the state of video
    /// recording and if the given player can create a screen recording.
    /// </summary>
    internal class GetCaptureCapabilitiesResponse : BaseReferenceHolder
    {
        /// <summary>
        /// Takes over a native response pointer that FromPointer has already checked is not zero.
        /// </summary>
        internal GetCaptureCapabilitiesResponse(IntPtr selfPointer)
            : base(selfPointer)
        {
        }

        /// <summary>
        /// Frees the native response object; the wrapper must not be used afterwards.
        /// </summary>
        protected override void CallDispose(HandleRef selfPointer)
        {
            VideoManager.VideoManager_GetCaptureCapabilitiesResponse_Dispose(SelfPtr());
        }

        internal CommonErrorStatus.ResponseStatus GetStatus()
        {
            return VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetStatus(
                SelfPtr());
        }

        internal Boolean RequestSucceeded()
        {
            // Any positive status counts as success; zero and negative statuses count as failure.
            return GetStatus() > 0;
        }

        internal NativeVideoCapabilities GetData()
        {
            return NativeVideoCapabilities.FromPointer(
                VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(
                    SelfPtr()));
        }

        internal static GetCaptureCapabilitiesResponse FromPointer(IntPtr pointer)
        {
            // A zero pointer yields null rather than a wrapper, so callers must check for null
            // before use.
            if (pointer.Equals(IntPtr.Zero))
            {
                return null;
            }

            return new GetCaptureCapabilitiesResponse(pointer);
        }
    }
}
