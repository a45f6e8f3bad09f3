// Stands in for OpenIAB's SearchStrategy (namespace OnePF).
namespace OnePF
{
	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT
	}
}
