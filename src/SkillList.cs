/*
 * Reads a skill catalogue XML file once, at construction, into tables that are then only read.
 * LoadSkill builds the id table and a per-name table, derives from them the activable flags and a
 * list of name tuples, one per distinct EU name. Name lookups first search a small cache list and
 * then the full tuple list, copying each new match into the cache. Both routes resolve through the
 * EU name in SkillListName. GetSkill locks on the id dictionary, the same object GetList returns.
 */
using LanlaZa.AionGame.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LanlaZa.AionGame;
using LanlaZa.Language;

namespace LanlaZa.AionGame
{
	/// <summary>
	/// Lookup tables are filled only by the constructor's single LoadSkill call; no shown member
	/// removes entries.
	/// </summary>
	public class SkillList
	{
		#region Protected Members

		/// <summary>The list of skills by id. The one to keep the reference</summary>
		protected Dictionary<uint, Skill> SkillListID;

		/// <summary>Dictionary that match name with skillid</summary>
		protected Dictionary<string, Skill> SkillListName;

		/// <summary>list of tuple with names EU, NA, korean, russian with ID</summary>
		protected List<Tuple<string, string, string, string, uint>> NameSkillPairNaEu;

		/// <summary>Dictionary that match skillname with whether the skill is activable</summary>
		protected Dictionary<string, bool> ActivableSkillDictionary;

		/// <summary>Dictionary that match skillid with whether the skill is activable</summary>
		protected Dictionary<uint, bool> ActivableSkillIdDictionary;

		/// <summary>The list of skills by id cache</summary>
		protected Dictionary<uint, Skill> SkillListIDCache;

		/// <summary>Dictionary that match name with skillid cache </summary>
		protected Dictionary<string, Skill> SkillListNameCache;

		/// <summary>list of tuple with names EU, NA, korean, russian with ID cache </summary>
		protected List<Tuple<string, string, string, string, uint>> NameSkillPairNaEuCache;

		/// <summary>Dictionary that match skillname with whether the skill is activable cache</summary>
		protected Dictionary<string, bool> ActivableSkillDictionaryCache;

		#endregion Protected Members

		#region Constructor

		/// <summary>
		/// The large tables get capacities sized for a full catalogue, while the caches start
		/// empty. If the file does not exist, every table stays empty and all lookups return null
		/// or false.
		/// </summary>
		public SkillList(string skillFileSettings)
		{
			this.SkillListID = new Dictionary<uint, Skill>(20000);
			this.SkillListName = new Dictionary<string, Skill>(10000, StringComparer.OrdinalIgnoreCase);
			this.NameSkillPairNaEu = new List<Tuple<string, string, string, string, uint>>(10000);
			this.ActivableSkillDictionary = new Dictionary<string, bool>(10000, StringComparer.OrdinalIgnoreCase);
			this.ActivableSkillIdDictionary = new Dictionary<uint, bool>(10000);

			this.SkillListIDCache = new Dictionary<uint, Skill>();
			this.SkillListNameCache = new Dictionary<string, Skill>(StringComparer.OrdinalIgnoreCase);
			this.NameSkillPairNaEuCache = new List<Tuple<string, string, string, string, uint>>();
			this.ActivableSkillDictionaryCache = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

			this.LoadSkill(skillFileSettings);
		}

		#endregion Constructor

		#region Manage

		/// <summary>Load the dictionaries</summary>
		protected void LoadSkill(string fileName)
		{
			// Open the skill file.
			if (File.Exists(fileName))
			{
				// Expects a root element named skills, with one child element per skill.
				var xmlElementSkillTab = XDocument.Load(fileName).Element("skills");

				Trace.WriteLine("Loading ID and Name " + fileName);
				foreach (var item in xmlElementSkillTab.Elements())
				{
					// The regional names come from attributes and default to an empty string when
					// absent. Every other field comes from a child element, so a missing or
					// non-numeric element makes the parse throw and stops the load partway.
					var skill = new Skill(uint.Parse((string)item.Element("id")),
						GetAttributeValue(item, "nameEU"),
						GetAttributeValue(item, "nameNA"),
						GetAttributeValue(item, "nameKR"),
						GetAttributeValue(item, "nameRU"),
						(eSkillType)int.Parse(item.Element("type").Value),
						(eSkillTypeSecondary)int.Parse((string)item.Element("secondtype")),
						(eSkillCastType)int.Parse((string)item.Element("casttype")),
						(eDispell)int.Parse((string)item.Element("dispell")),
						uint.Parse((string)item.Element("maxlvl")),
						uint.Parse((string)item.Element("mpconsume")),
						bool.Parse((string)item.Element("isactivableskill")));

					// When several entries share an EU name, the one with the higher Level wins.
					// For example, levels 1 then 3 keep level 3, and a later level 2 is ignored.
					if (!SkillListName.ContainsKey(skill.Name_Eu))
					{
						SkillListName[skill.Name_Eu] = skill;
					}
					else if (SkillListName[skill.Name_Eu].Level < skill.Level)
					{
						SkillListName[skill.Name_Eu] = skill;
					}

					// An entry whose EU and NA names match ignoring case overwrites the name slot
					// regardless of level. The last such entry in the file wins.
					if (string.Compare(skill.Name_Eu, skill.Name_Na, StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						SkillListName[skill.Name_Eu] = skill;
					}
					// A repeated id replaces the earlier skill.
					SkillListID[skill.Id] = skill;
				}

				// Runs after the whole file is read, so each flag reflects every entry sharing a
				// name, not just those read so far.
				foreach (var item in SkillListID)
				{
					if (ActivableSkillDictionary.ContainsKey(item.Value.Name_Eu))
					{
						// Flags are OR-ed across entries sharing an EU name. Entries flagged false
						// and true give true for the name.
						ActivableSkillDictionary[item.Value.Name_Eu] = ActivableSkillDictionary[item.Value.Name_Eu] || item.Value.IsActivable;
					}
					else
					{
						ActivableSkillDictionary[item.Value.Name_Eu] = item.Value.IsActivable;
					}
					ActivableSkillIdDictionary[item.Value.Id] = item.Value.IsActivable;
				}

				// One tuple per distinct EU name, each holding the id of the skill kept for that
				// name.
				foreach (var item in SkillListName)
				{
					NameSkillPairNaEu.Add(new Tuple<string, string, string, string, uint>(item.Value.Name_Eu, item.Value.Name_Na, item.Value.Name_Kr, item.Value.Name_Ru, item.Value.Id));
				}
			}
		}

		/// <summary>Checks a skill name against the activable cache, filling the cache from the activable list when missing</summary>
		internal bool IsActivableSkill(string skillName)
		{
			// Matches the EU, NA or KR name, but not the RU name, and maps the match back to its
			// EU name. Only names already cached by GetSkill are found here; otherwise the given
			// name is used as it is.
			var tempSkillNamePair = NameSkillPairNaEuCache.Where(pair => pair.Item1.Equals(skillName, StringComparison.InvariantCultureIgnoreCase)
			|| pair.Item2.Equals(skillName, StringComparison.InvariantCultureIgnoreCase) || pair.Item3.Equals(skillName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

			string name = skillName;
			if (tempSkillNamePair != null)
			{
				name = tempSkillNamePair.Item1;
			}
			// Activable flags are keyed by EU name, so an NA or KR name that was never cached
			// misses both dictionaries and returns false.
			if (ActivableSkillDictionaryCache.ContainsKey(name))
			{
				return ActivableSkillDictionaryCache[name];
			}
			else if (ActivableSkillDictionary.ContainsKey(name))
			{
				ActivableSkillDictionaryCache.Add(name, ActivableSkillDictionary[name]);
				return ActivableSkillDictionary[name];
			}

			return false;
		}

		#endregion Manage

		#region Check

		internal bool IsActivable(Skill skill, bool allowGreater = false)
		{
			return (skill.IsActivable);
		}

		#endregion Check

		#region Get

		public Dictionary<uint, Skill> GetList()
		{
			// Returns the same dictionary object the class uses internally. The lock covers only
			// the return, not the caller's later use.
			lock (this.SkillListID)
			{
				return (this.SkillListID);
			}
		}

		public Skill GetSkill(string skillName)
		{
			if (string.IsNullOrWhiteSpace(skillName))
			{
				return null;
			}

			uint skillId;

			// A purely numeric name is treated as an id. For example, "1234" goes to
			// GetSkill(1234) and is never matched as a name.
			if (uint.TryParse(skillName, out skillId))
			{
				return (GetSkill(skillId));
			}

			// The cache list is checked first. A hit there returns straight away and never falls
			// back to the full list.
			var tempSkillNamePair = NameSkillPairNaEuCache.Where(pair => pair.Item1.Equals(skillName, StringComparison.InvariantCultureIgnoreCase)
					|| pair.Item2.Equals(skillName, StringComparison.InvariantCultureIgnoreCase) || pair.Item3.Equals(skillName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

			if (tempSkillNamePair != null)
			{
				lock (SkillListID)
				{
					if (SkillListName.ContainsKey(tempSkillNamePair.Item1))
					{
						return SkillListName[tempSkillNamePair.Item1];
					}
				}
				return null;
			}

			// Linear scan of every tuple, again over the EU, NA and KR names, taking the first
			// match in the list's order.
			tempSkillNamePair = NameSkillPairNaEu.Where(pair => pair.Item1.Equals(skillName, StringComparison.InvariantCultureIgnoreCase)
			|| pair.Item2.Equals(skillName, StringComparison.InvariantCultureIgnoreCase) || pair.Item3.Equals(skillName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

			if (tempSkillNamePair == null)
			{
				return null;
			}

			// Caches a copy of the tuple so that later lookups by any of its names, including
			// IsActivableSkill, hit the cache.
			NameSkillPairNaEuCache.Add(new Tuple<string, string, string, string, uint>(tempSkillNamePair.Item1, tempSkillNamePair.Item2, tempSkillNamePair.Item3, tempSkillNamePair.Item4, tempSkillNamePair.Item5));
			if (SkillListName.ContainsKey(tempSkillNamePair.Item1))
			{
				return SkillListName[tempSkillNamePair.Item1];
			}

			return null;
		}

		/// <summary>
		/// Reads the id table under the same lock that GetList and the name path take. Returns null
		/// for an unknown id.
		/// </summary>
		public Skill GetSkill(uint skillId)
		{
			lock (SkillListID)
			{
				Skill skill = null;

				if (SkillListID.ContainsKey(skillId))
				{
					skill = SkillListID[skillId];
				}

				return (skill);
			}
		}

		private string GetBaseSkillName(string name)
		{
			foreach (var item in SkillNameSuffixes)
			{
				if (name.EndsWith(item))
				{
					return (name.Substring(0, name.Length - item.Length));
				}
			}
			return (name);
		}

		#endregion Get

		#region Property

		public Skill this[uint skillID]
		{
			get
			{
				return GetSkill(skillID);
			}
		}

		public Skill this[string skillName]
		{
			get
			{
				return GetSkill(skillName);
			}
		}

		#endregion Property

		#region Option

		/// <summary>
		/// Returns an empty string rather than null when the attribute is missing, so name
		/// comparisons never see null.
		/// </summary>
		private string GetAttributeValue(XElement element, string attributeName)
		{
			var attribute = element.Attribute(attributeName);
			if (attribute != null)
			{
				return attribute.Value;
			}
			return ("");
		}

		#endregion Option

		#region Variable

		/// <summary>Liste qui contient toute les fins de nom qui peuvent être associé a un skill</summary>
		private static readonly List<string> SkillNameSuffixes = new List<string>()
		{ "_NOVICE", "_BEGINNER", "_SOLDIER", "_INITIATE", "_APPRENTICE", "_ADVENT", "_RANK1", "_RANK2", "_GOON" , "_INTERMEDIATE"};

		#endregion Variable
	}
}
