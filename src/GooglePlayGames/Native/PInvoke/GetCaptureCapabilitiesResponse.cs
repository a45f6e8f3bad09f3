/*
 * Wraps a native pointer to the result of a video capture-capabilities query and exposes its
 * status and data through the VideoManager wrapper calls. Instances come from FromPointer, and
 * BaseReferenceHolder triggers CallDispose to release the native object.
 */
using System;
using GooglePlayGames.Native.Cwrapper;
using System.Runtime.InteropServices;
using GooglePlayGames.Native.PInvoke;
using C = GooglePlayGames.Native.Cwrapper.VideoManager;

namespace GooglePlayGames.Native.PInvoke
{
    internal class GetCaptureCapabilitiesResponse :
        BaseReferenceHolder
    {
        internal GetCaptureCapabilitiesResponse(IntPtr selfPointer)
            : base(selfPointer)
        {
        }

        override protected void CallDispose(HandleRef selfPointer)
        {
            C.VideoManager_GetCaptureCapabilitiesResponse_Dispose(SelfPtr());
        }

        internal CommonErrorStatus.ResponseStatus GetStatus()
        {
            return C.VideoManager_GetCaptureCapabilitiesResponse_GetStatus(SelfPtr());
        }

        internal bool RequestSucceeded()
        {
            // Positive status codes count as success, while zero and negative codes count as
            // failure.
            return (int)GetStatus() > 0;
        }

        internal NativeVideoCapabilities GetData()
        {
            return NativeVideoCapabilities.FromPointer(
                C.VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(SelfPtr()));
        }

        internal static GetCaptureCapabilitiesResponse FromPointer(IntPtr pointer)
        {
            // A zero pointer yields null rather than a wrapper, so callers must null-check the
            // result before calling GetStatus or GetData.
            if (pointer.Equals(IntPtr.Zero))
            {
                return null;
            }

            return new GetCaptureCapabilitiesResponse(pointer);
        }
    }
}
