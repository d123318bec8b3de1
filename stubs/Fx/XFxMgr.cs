// Stand-in for the renderer's effect manager. No effect asset exists: an effect asked for is made at
// once (and reported loaded), and the live ones are kept for a caller to read.
using System;
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	public class XFxMgr : XSingleton<XFxMgr>
	{
		public readonly List<XFx> Fxs = new List<XFx>();

		public XFx CreateFx(string path, Action<XFx> loadFinish = null, bool async = true)
		{
			XFx fx = new XFx(path);
			Fxs.Add(fx);
			if (loadFinish != null)
			{
				loadFinish(fx);
			}
			return fx;
		}

		// An effect on the UI, played under parent at once.
		public XFx CreateUIFx(string path, Transform parent, bool async = false)
		{
			XFx fx = CreateFx(path, null, async);
			fx.Play(parent, Vector3.zero, Vector3.one, 1f, true, false);
			return fx;
		}

		public void DestroyFx(XFx fx, bool bImmediately = true)
		{
			if (fx == null)
			{
				return;
			}
			fx.Stop();
			fx.Parent = null;
			Fxs.Remove(fx);
		}
	}
}
