/*
 * The game's enumerations. The skill enums take their values from the catalogue's integers,
 * so they name no members; eKeyModifier holds Windows' MOD_ flags.
 */
namespace LanlaZa.AionGame.Enums
{
	public enum eKeyModifier
	{
		Alt = 1,
		Control = 2,
		Shift = 4
	}

	public enum eSkillType
	{
	}

	public enum eSkillTypeSecondary
	{
	}

	public enum eSkillCastType
	{
	}

	public enum eDispell
	{
	}
}
