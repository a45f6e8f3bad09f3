// Stand-in for UnityEngine.AndroidJavaObject, AndroidJavaClass and AndroidJavaRunnable: there is no Java
// side, so calls do nothing and answer default(T), except that a Java object result is a blank
// AndroidJavaObject, so that calls chained on it do nothing too. Each call is kept in `calls`
// ("class.method(arg, ...)"), as a device would receive it, for instance a scheduled notification.
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		public static List<string> calls = new List<string>();

		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Keep(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Keep(methodName, args);
			return Blank<T>();
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Keep(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Keep(methodName, args);
			return Blank<T>();
		}

		void Keep(string methodName, object[] args)
		{
			calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T GetStatic<T>(string fieldName)
		{
			return Blank<T>();
		}

		static T Blank<T>()
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject("java.lang.Object");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
