// Stands in for Google Play Games' internal CommonErrorStatus (namespace
// GooglePlayGames.Native.Cwrapper).
namespace GooglePlayGames.Native.Cwrapper
{
	internal static class CommonErrorStatus
	{
		internal enum ResponseStatus
		{
			ERROR_NOT_AUTHORIZED = -3
		}
	}
}
