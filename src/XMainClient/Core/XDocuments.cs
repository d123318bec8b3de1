using System;
using System.Collections.Generic;
using System.Reflection;
using XUtliPoolLib;

namespace XMainClient
{
	// The host of every document, found by the document's uuID.
	public class XDocuments : XObject
	{
		private static readonly Dictionary<uint, XDocComponent> _documents = new Dictionary<uint, XDocComponent>();

		public static XDocuments Host { get; private set; }

		public XBagDocument XBagDoc
		{
			get
			{
				return GetXComponent(XBagDocument.uuID) as XBagDocument;
			}
		}

		public static T GetSpecificDocument<T>(uint uuID) where T : XDocComponent
		{
			XDocComponent doc;
			_documents.TryGetValue(uuID, out doc);
			return doc as T;
		}

		// Creates every document class in the build, after its tables are loaded, then attaches them:
		// a document finds the others as it attaches.
		public static void Initialize()
		{
			Host = new XDocuments();
			_documents.Clear();
			List<XDocComponent> created = new List<XDocComponent>();
			foreach (Type type in typeof(XDocuments).Assembly.GetTypes())
			{
				if (type.IsAbstract || !typeof(XDocComponent).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
				{
					continue;
				}
				MethodInfo execute = type.GetMethod("Execute", BindingFlags.Public | BindingFlags.Static);
				if (execute != null)
				{
					// A document that indexes its tables once they are read does it in its OnTableLoaded.
					object[] args = new object[execute.GetParameters().Length];
					MethodInfo loaded = type.GetMethod("OnTableLoaded", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
					if (args.Length > 0 && loaded != null)
					{
						args[0] = Delegate.CreateDelegate(typeof(OnLoadedCallback), loaded);
					}
					execute.Invoke(null, args);
				}
				XDocComponent doc = (XDocComponent)Activator.CreateInstance(type);
				_documents[doc.ID] = doc;
				created.Add(doc);
			}
			foreach (XDocComponent doc in created)
			{
				Host.AttachComponent(doc);
			}
		}

		public static void Update(float deltaTime)
		{
			foreach (XComponent doc in Host._components)
			{
				doc.PostUpdate(deltaTime);
			}
		}

		public static void EnterSceneFinally()
		{
			foreach (XDocComponent doc in _documents.Values)
			{
				doc.OnEnterSceneFinally();
			}
		}

		public static void LeaveScene()
		{
			foreach (XDocComponent doc in _documents.Values)
			{
				doc.OnLeaveScene();
			}
		}
	}
}
