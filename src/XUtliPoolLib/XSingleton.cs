namespace XUtliPoolLib
{
	// One instance of T for the whole client, made on first use.
	public abstract class XSingleton<T> where T : new()
	{
		private static readonly T _instance = new T();

		public static T singleton
		{
			get
			{
				return _instance;
			}
		}
	}
}
