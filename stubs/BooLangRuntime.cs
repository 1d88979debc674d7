// Stand-in for Boo's runtime (Boo.Lang.Runtime), which the converted scripts call to join strings.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right)
		{
			return string.Concat(left, right);
		}
	}
}
