// Stands in for Boo.Lang's runtime helpers, which NuGet does not serve: the two that the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right) { return left + right; }
		public static bool EqualityOperator(object left, object right) { return Equals(left, right); }
	}
}
