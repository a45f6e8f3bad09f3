// Stands in for OpenIAB's Options (namespace OnePF).
using System.Collections.Generic;

namespace OnePF
{
	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
		public OptionsVerifyMode verifyMode;
		public SearchStrategy storeSearchStrategy;
	}
}
