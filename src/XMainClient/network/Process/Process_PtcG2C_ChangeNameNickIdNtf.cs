/*
 * Process receives the PtcG2C_ChangeNameNickIdNtf packet and takes no action on it.
 */
using TALNEVEX;

namespace XMainClient
{
	class Process_PtcG2C_ChangeNameNickIdNtf
	{
        public static void Process(PtcG2C_ChangeNameNickIdNtf roPtc)
        {
        }
	}
}
