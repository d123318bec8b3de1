using System.Collections.Generic;

namespace XUtliPoolLib
{
	// The client's dictionary: a Dictionary under the name its callers use.
	public class XBetterDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
	}
}
