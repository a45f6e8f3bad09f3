// Stands in for Firebase's task extension (namespace Firebase.Extensions): the continuation runs on the
// thread that completes the task, and the stand-in's tasks complete at once on the main thread.
using System;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
	public static class TaskExtension
	{
		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
		{
			return task.ContinueWith(continuation, TaskContinuationOptions.ExecuteSynchronously);
		}
	}
}
