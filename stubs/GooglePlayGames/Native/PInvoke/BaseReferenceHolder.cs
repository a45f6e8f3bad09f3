// Stands in for Google Play Games' internal BaseReferenceHolder (namespace
// GooglePlayGames.Native.PInvoke): holds the handle of a native object.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
	internal abstract class BaseReferenceHolder
	{
		readonly HandleRef selfPointer;

		internal BaseReferenceHolder(IntPtr pointer)
		{
			selfPointer = new HandleRef(this, pointer);
		}

		protected abstract void CallDispose(HandleRef selfPointer);

		internal HandleRef SelfPtr()
		{
			return selfPointer;
		}
	}
}
