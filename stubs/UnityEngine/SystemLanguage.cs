// Stand-in for UnityEngine.SystemLanguage: the device language names that Application.systemLanguage.ToString() gives
// and the game compares by name (Unity's values).
namespace UnityEngine {
	public enum SystemLanguage {
		Chinese = 6, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23,
		Portuguese = 28, Russian = 30, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41
	}
}
