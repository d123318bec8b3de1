/*
 * Holds the limited-time activity task table, loaded asynchronously by Execute, and the player's
 * progress and state per task as the server reports them through SetTaskData. Both maps share one
 * packed key of activity and task, so a task never reported reads as progress 0 and state
 * XTS_PROGRESS.
 */
using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	/// <summary>
	/// Kept in _state as a uint; the values start at 1.
	/// </summary>
	public enum XTaskState
	{
		XTS_PROGRESS = 1,
		XTS_FINISH = 2,
		XTS_END = 3
	}

	// The limited-time activities' tasks: the table's rows, and the player's progress in each.
	public class XTempActivityDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XTempActivityDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static SuperNewActivityTask _taskTable = new SuperNewActivityTask();

		private readonly Dictionary<ulong, uint> _progress = new Dictionary<ulong, uint>();

		private readonly Dictionary<ulong, uint> _state = new Dictionary<ulong, uint>();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static XTempActivityDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XTempActivityDocument>(uuID);
			}
		}

		/// <summary>
		/// Must be run, and its load finished, before GetDataByActivityType reads the table.
		/// </summary>
		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/SuperNewActivityTask", _taskTable, false);
			AsyncLoader.Execute(callback);
		}

		/// <summary>
		/// Scans every row in table order and returns a new list, empty when no row has this actid.
		/// </summary>
		public List<SuperNewActivityTask.RowData> GetDataByActivityType(uint actType)
		{
			List<SuperNewActivityTask.RowData> list = new List<SuperNewActivityTask.RowData>();
			for (int i = 0; i < _taskTable.Table.Length; i++)
			{
				if (_taskTable.Table[i].actid == actType)
				{
					list.Add(_taskTable.Table[i]);
				}
			}
			return list;
		}

		// The player's data for one task, as the server sends it; the open invite dialog shows it.
		public void SetTaskData(uint actType, uint taskid, uint progress, XTaskState state)
		{
			// A repeated report for the same task overwrites both values.
			_progress[Key(actType, taskid)] = progress;
			_state[Key(actType, taskid)] = (uint)state;
			XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID).refreshTask();
		}

		public uint GetActivityProgress(uint actType, uint taskid)
		{
			uint progress;
			return _progress.TryGetValue(Key(actType, taskid), out progress) ? progress : 0u;
		}

		public uint GetActivityState(uint actType, uint taskid)
		{
			uint state;
			return _state.TryGetValue(Key(actType, taskid), out state) ? state : (uint)XTaskState.XTS_PROGRESS;
		}

		// Asks the server for a finished task's award.
		public void GetActivityAwards(uint actType, uint taskid)
		{
			RpcC2G_GetActivityTaskAward rpc = new RpcC2G_GetActivityTaskAward();
			rpc.oArg.actid = actType;
			rpc.oArg.taskid = taskid;
			XSingleton<XClientNetwork>.singleton.Send(rpc);
		}

		private static ulong Key(uint actType, uint taskid)
		{
			// Activity in the high 32 bits, task in the low: actType 3 and taskid 7 give
			// 0x0000000300000007, so no two pairs share a key.
			return ((ulong)actType << 32) | taskid;
		}
	}
}
