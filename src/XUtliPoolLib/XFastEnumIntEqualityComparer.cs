using System;

namespace XUtliPoolLib
{
	// Enum values as ints, without boxing them through Enum's own conversions at each call site.
	public class XFastEnumIntEqualityComparer<TEnum> where TEnum : struct, Enum
	{
		public static int ToInt(TEnum value)
		{
			return (int)Convert.ToInt64(value);
		}
	}
}
