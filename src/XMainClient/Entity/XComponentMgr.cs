using System;
using System.Collections.Generic;
using System.Reflection;
using XUtliPoolLib;

namespace XMainClient
{
	// Makes an entity's parts by their kind (the class's static uuID).
	public class XComponentMgr : XSingleton<XComponentMgr>
	{
		private Dictionary<uint, Type> _types;

		// Makes the part and attaches it to the host (in place of one of its kind); null when no
		// part has that uuID.
		public XComponent CreateComponent(XObject host, uint id)
		{
			if (_types == null)
			{
				_types = new Dictionary<uint, Type>();
				foreach (Type type in typeof(XComponentMgr).Assembly.GetTypes())
				{
					if (type.IsAbstract || !typeof(XComponent).IsAssignableFrom(type) || typeof(XDocComponent).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
					{
						continue;
					}
					FieldInfo field = type.GetField("uuID", BindingFlags.Public | BindingFlags.Static);
					PropertyInfo property = type.GetProperty("uuID", BindingFlags.Public | BindingFlags.Static);
					object uuID = field != null ? field.GetValue(null) : (property != null ? property.GetValue(null) : null);
					if (uuID is uint)
					{
						_types[(uint)uuID] = type;
					}
				}
			}
			Type componentType;
			if (!_types.TryGetValue(id, out componentType))
			{
				XSingleton<XDebug>.singleton.AddErrorLog("no component of uuID ", id);
				return null;
			}
			return host.AttachComponent((XComponent)Activator.CreateInstance(componentType));
		}
	}
}
