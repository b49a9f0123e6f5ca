// Stand-in for Unity's Android bridge and the Java side behind it (the game's Interactor class
// and the player activity): each static call is printed as an [android] line.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string mClassName;

		public AndroidJavaObject(string className)
		{
			mClassName = className;
		}

		public override string ToString()
		{
			return mClassName;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		/// <summary>A placeholder object named after the field, such as the current activity.</summary>
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("[android] " + mClassName + "." + methodName + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")");
		}
	}
}
