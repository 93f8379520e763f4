// Stand-in for the Unity engine's UnityScript runtime (not Unity's code): late-bound calls hand on
// to Boo.Lang's RuntimeServices, which is the real package.
using System;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			return RuntimeServices.GetProperty(target, name);
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return RuntimeServices.Invoke(target, name, args);
		}
	}

	public static class Extensions
	{
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}
