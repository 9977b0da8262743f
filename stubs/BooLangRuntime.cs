// Stand-in for Boo.Lang.Runtime, the Boo language's runtime (not served by NuGet): only the string join
// that PlayerController_Script calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
