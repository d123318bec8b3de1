/*
 * Two holder classes group two or three values of any types; constructors set each public field,
 * which callers may reassign later.
 */
namespace XMainClient
{
	// A pair of values.
	public class XTuple<T1, T2>
	{
		public T1 Item1;

		public T2 Item2;

		public XTuple(T1 item1, T2 item2)
		{
			Item1 = item1;
			Item2 = item2;
		}
	}

	// Three values.
	public class XTuple<T1, T2, T3>
	{
		public T1 Item1;

		public T2 Item2;

		public T3 Item3;

		public XTuple(T1 item1, T2 item2, T3 item3)
		{
			Item1 = item1;
			Item2 = item2;
			Item3 = item3;
		}
	}
}
