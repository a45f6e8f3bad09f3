// Stands in for Google Play Games' internal native VideoManager calls (namespace
// GooglePlayGames.Native.Cwrapper). There is no native library: every response reports
// ERROR_NOT_AUTHORIZED and carries no capabilities.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.Cwrapper
{
	internal static class VideoManager
	{
		internal static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self)
		{
		}

		internal static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self)
		{
			return CommonErrorStatus.ResponseStatus.ERROR_NOT_AUTHORIZED;
		}

		internal static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self)
		{
			return IntPtr.Zero;
		}
	}
}
