// Stand-in for the Unity engine's UnityScript runtime (not Unity's code): late-bound calls hand on
// to Boo.Lang's RuntimeServices, which is the real package.
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			return RuntimeServices.GetProperty(target, name);
		}
	}
}
