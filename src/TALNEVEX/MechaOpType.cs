/*
 * Operation codes numbered from zero, covering activation, level-up, selection, cancellation and
 * skins.
 */
namespace TALNEVEX
{
	public enum MechaOpType
	{
		MechaOpType_Active = 0,
		MechaOpType_LevelUp = 1,
		MechaOpType_UseMecha = 2,
		MechaOpType_CancelMecha = 3,
		MechaOpType_ChooseInFight = 4,
		MechaOpType_CancelInFight = 5,
		MechaOpType_ActiveSkin = 6,
		MechaOpType_ChooseSkin = 7
	}
}
