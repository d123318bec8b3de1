using System.Collections.Generic;

namespace XMainClient
{
	// The calls that wait for the entity's model (CallBackData, of XSkillDataStruct.cs).
	public partial class XEntity
	{
		private readonly List<CallBackData> _callBackActions = new List<CallBackData>();

		// Runs the call now if the model is there, else once it is.
		public void AddCallBackAction(CallBackData data)
		{
			_callBackActions.Add(data);
			if (_xobject != null && _xobject.IsLoaded)
			{
				RunCallBackActions();
			}
		}

		partial void RunCallBackActions()
		{
			CallBackData[] actions = _callBackActions.ToArray();
			_callBackActions.Clear();
			for (int i = 0; i < actions.Length; i++)
			{
				if (actions[i].CallBackType == LoadedCallBackType.MeshTexture)
				{
					TransforAllTexture((actions[i] as MeshTextData).NameString);
				}
			}
		}
	}
}
