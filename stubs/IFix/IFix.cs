// Stand-in for the IFix hot-fix runtime (IFix, IFix.Core). No patch is ever loaded, so
// IsPatched answers false and the code's own bodies run.
using System;

namespace IFix
{
	public static class WrappersManagerImpl
	{
		public static bool IsPatched(int id)
		{
			return false;
		}

		// Only reached after IsPatched said true, which never happens.
		public static dynamic GetPatch(int id)
		{
			throw new InvalidOperationException("no IFix patch is loaded (id " + id + ")");
		}
	}
}

namespace IFix
{
	// Tells apart the overloads of a method for the patches.
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public class IDTagAttribute : Attribute
	{
		public IDTagAttribute(int id)
		{
		}
	}
}

namespace IFix.Core
{
	// Marks a method with its patch ID.
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Class, AllowMultiple = false)]
	public class XIDAttribute : Attribute
	{
		public XIDAttribute(int id)
		{
		}
	}
}
