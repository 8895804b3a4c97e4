/*
 * Wraps a skill as an active effect, either copying every field of an existing skill or carrying
 * only an id with an empty name.
 */
using LanlaZa.AionGame.Enums;
using LanlaZa.Language;

namespace LanlaZa.AionGame
{
	public class State : Skill
	{
		public State(Skill skill) : base(skill.Id, skill.Name_Eu, skill.Name_Na, skill.Name_Kr, skill.Name_Ru, skill.SkillType,
			skill.SkillTypeSecondary, skill.SkillCastType, skill.DispellType, skill.Level, skill.MulticastCount, skill.IsActivable)
		{
			
		}
		
		public State(uint iID) : base(iID, "")
		{
	
		}
	}
}
