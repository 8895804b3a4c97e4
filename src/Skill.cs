/*
 * One skill of the catalogue: its id, its EU, NA, KR and RU names, its types, level, multicast
 * count and whether it is activable.
 */
using LanlaZa.AionGame.Enums;

namespace LanlaZa.Language
{
	public class Skill
	{
		public uint Id { get; }
		public string Name_Eu { get; }
		public string Name_Na { get; }
		public string Name_Kr { get; }
		public string Name_Ru { get; }
		public eSkillType SkillType { get; }
		public eSkillTypeSecondary SkillTypeSecondary { get; }
		public eSkillCastType SkillCastType { get; }
		public eDispell DispellType { get; }
		public uint Level { get; }
		public uint MulticastCount { get; }
		public bool IsActivable { get; }

		public Skill(uint id, string nameEu, string nameNa, string nameKr, string nameRu, eSkillType type,
			eSkillTypeSecondary secondaryType, eSkillCastType castType, eDispell dispell, uint level, uint multicastCount, bool isActivable)
		{
			Id = id;
			Name_Eu = nameEu;
			Name_Na = nameNa;
			Name_Kr = nameKr;
			Name_Ru = nameRu;
			SkillType = type;
			SkillTypeSecondary = secondaryType;
			SkillCastType = castType;
			DispellType = dispell;
			Level = level;
			MulticastCount = multicastCount;
			IsActivable = isActivable;
		}

		/// <summary>Gives every name the one name; the other fields keep their defaults.</summary>
		public Skill(uint id, string name) : this(id, name, name, name, name, default(eSkillType),
			default(eSkillTypeSecondary), default(eSkillCastType), default(eDispell), 0, 0, false)
		{
		}
	}
}
