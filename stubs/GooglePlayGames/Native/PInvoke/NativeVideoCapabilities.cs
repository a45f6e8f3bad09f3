// Stands in for Google Play Games' internal NativeVideoCapabilities (namespace
// GooglePlayGames.Native.PInvoke).
using System;

namespace GooglePlayGames.Native.PInvoke
{
	internal class NativeVideoCapabilities : BaseReferenceHolder
	{
		internal NativeVideoCapabilities(IntPtr selfPointer)
			: base(selfPointer)
		{
		}

		/// <summary>
		/// Frees nothing, unlike the real class, which releases the native object here.
		/// </summary>
		protected override void CallDispose(System.Runtime.InteropServices.HandleRef selfPointer)
		{
		}

		internal static NativeVideoCapabilities FromPointer(IntPtr pointer)
		{
			if (pointer.Equals(IntPtr.Zero))
			{
				return null;
			}
			return new NativeVideoCapabilities(pointer);
		}
	}
}
