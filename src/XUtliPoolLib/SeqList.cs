namespace XUtliPoolLib
{
	// A list of fixed-width sequences, as a table cell or a setting holds it: "a=b|c=d".
	public class SeqList<T>
	{
		private readonly T[,] _values;

		public SeqList(T[,] values)
		{
			_values = values;
		}

		// An empty list, until a setting is read into it.
		public SeqList() : this(new T[0, 0])
		{
		}

		public int Count
		{
			get
			{
				return _values.GetLength(0);
			}
		}

		public T this[int index, int dim]
		{
			get
			{
				return _values[index, dim];
			}
		}
	}

	// The same, read-only, for table rows.
	public struct SeqListRef<T>
	{
		private readonly T[,] _values;

		public SeqListRef(T[,] values)
		{
			_values = values;
		}

		public int Count
		{
			get
			{
				return _values == null ? 0 : _values.GetLength(0);
			}
		}

		// The same, as table code names it.
		public int count
		{
			get
			{
				return Count;
			}
		}

		public T this[int index, int dim]
		{
			get
			{
				return _values[index, dim];
			}
		}
	}

	// One sequence "a=b" in a table row.
	public struct SeqRef<T>
	{
		private readonly T[,] _values;

		public SeqRef(T[,] values)
		{
			_values = values;
		}

		// The values; null when the cell is empty.
		public T[,] bufferRef
		{
			get
			{
				return _values == null || _values.Length == 0 ? null : _values;
			}
		}

		public T this[int dim]
		{
			get
			{
				return _values[0, dim];
			}
		}
	}
}
