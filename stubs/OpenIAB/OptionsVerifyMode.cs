// Stands in for OpenIAB's OptionsVerifyMode (namespace OnePF).
namespace OnePF
{
	public enum OptionsVerifyMode
	{
		VERIFY_ONLY_KNOWN
	}
}
