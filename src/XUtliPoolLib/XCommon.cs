using System;
using System.Text;

namespace XUtliPoolLib
{
	public class XCommon : XSingleton<XCommon>
	{
		private readonly StringBuilder _builder = new StringBuilder();

		private readonly Random _random = new Random(0);

		// The client's string hash: FNV-1a over the UTF-16 code units.
		public uint XHash(string str)
		{
			uint hash = 2166136261u;
			if (str == null)
			{
				return hash;
			}
			for (int i = 0; i < str.Length; i++)
			{
				hash ^= str[i];
				hash *= 16777619u;
			}
			return hash;
		}

		public string StringCombine(params object[] parts)
		{
			_builder.Length = 0;
			for (int i = 0; i < parts.Length; i++)
			{
				_builder.Append(parts[i]);
			}
			return _builder.ToString();
		}

		// A number in [min, max).
		public int RandomInt(int min, int max)
		{
			return _random.Next(min, max);
		}
	}
}
