// Stands in for Firebase's FirebaseApp (namespace Firebase): its dependencies are always there.
using System.Threading.Tasks;

namespace Firebase
{
	public sealed class FirebaseApp
	{
		public static DependencyStatus CheckDependencies()
		{
			return DependencyStatus.Available;
		}

		public static Task FixDependenciesAsync()
		{
			return Task.CompletedTask;
		}
	}
}
