// Stand-in for Unity's bridge to Android's Java classes; there is no Android here. Each object keeps
// what is asked of it, and a call that returns nothing, such as startActivity, prints itself with
// what it was handed, so an intent shows its action, type and extras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;
		readonly List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args) => this.className = className;

		public void Call (string methodName, params object[] args) => Console.WriteLine (className + "." + methodName + "(" + string.Join (", ", args) + ")");

		public T Call<T> (string methodName, params object[] args)
		{
			calls.Add (methodName + "(" + string.Join (", ", args) + ")");
			return this is T self ? self : default;
		}

		public T GetStatic<T> (string fieldName)
		{
			var field = className + "." + fieldName;
			return typeof (T) == typeof (string) ? (T)(object)field : (T)(object)new AndroidJavaObject (field);
		}

		public override string ToString () => string.Join (" ", calls.Prepend (className));
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
