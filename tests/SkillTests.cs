/*
 * Writes small skill catalogues as XML to temporary files, loads them through SkillList and checks
 * lookups by id, by any name in any case, and by a numeric string read as an id. It also covers a
 * missing file, the activable checks, which skill wins when several share an EU name, and State
 * copying a skill.
 */
using System.IO;
using System.Linq;
using LanlaZa.AionGame.Enums;
using Xunit;

namespace LanlaZa.AionGame.Tests
{
    public class SkillTests
    {
        private static string Entry(uint id, string eu, string na = "", string kr = "", uint level = 1, bool activable = true)
        {
            // Each entry gives type 1, secondtype 2, casttype 3, dispell 4 and mpconsume 5, and an
            // RU name of ru plus the id, which the State test expects back field by field.
            return $"<skill nameEU=\"{eu}\" nameNA=\"{na}\" nameKR=\"{kr}\" nameRU=\"ru{id}\"><id>{id}</id><type>1</type>"
                + $"<secondtype>2</secondtype><casttype>3</casttype><dispell>4</dispell><maxlvl>{level}</maxlvl>"
                + $"<mpconsume>5</mpconsume><isactivableskill>{activable}</isactivableskill></skill>";
        }

        private static SkillList Load(params string[] entries)
        {
            // Each call writes its own file, so no two tests read the same catalogue.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<skills>" + string.Concat(entries) + "</skills>");
            return new SkillList(path);
        }

        [Fact]
        public void LoadsEverySkillById()
        {
            var list = Load(Entry(10, "Fire"), Entry(11, "Ice"));

            Assert.Equal(new uint[] { 10, 11 }, list.GetList().Keys.OrderBy(id => id));
            Assert.Equal("Ice", list.GetSkill(11).Name_Eu);
            Assert.Equal("Fire", list[10].Name_Eu);
            Assert.Null(list.GetSkill(12));
        }

        [Fact]
        public void FindsByAnyNameInAnyCaseAndANumericStringAsId()
        {
            // The third skill's EU name is 12, yet 12 resolves to the skill with id 12, so a
            // numeric string is taken as an id.
            var list = Load(Entry(1, "Flame Arrow", "Fire Dart", "Bul"), Entry(12, "Heal"), Entry(2, "12"));

            Assert.Equal(1u, list["flame ARROW"].Id);
            Assert.Equal(1u, list.GetSkill("fire dart").Id);
            Assert.Equal(1u, list.GetSkill("Bul").Id);
            Assert.Equal(12u, list.GetSkill("12").Id);
        }

        [Fact]
        public void EmptyOrUnknownNameAndMissingFileGiveNothing()
        {
            var list = Load(Entry(1, "Heal"));
            Assert.Null(list.GetSkill(""));
            Assert.Null(list["Unknown"]);

            // A missing file gives an empty list rather than an exception.
            var missing = new SkillList(Path.Combine(Path.GetTempPath(), "no-such-catalogue.xml"));
            Assert.Empty(missing.GetList());
            Assert.Null(missing["Heal"]);
            Assert.False(missing.IsActivableSkill("Heal"));
        }

        [Fact]
        public void TellsWhetherANameOrASkillIsActivable()
        {
            var list = Load(Entry(1, "Heal", activable: false), Entry(2, "Shield"));

            Assert.False(list.IsActivableSkill("Heal"));
            Assert.False(list.IsActivableSkill("heal"));
            Assert.True(list.IsActivableSkill("Shield"));
            Assert.False(list.IsActivable(list[1]));
            Assert.True(list.IsActivable(list[2]));
        }

        [Fact]
        public void ActivableFlagsOfOneNameAreOred()
        {
            var list = Load(Entry(1, "Heal", activable: false), Entry(2, "Heal"));

            Assert.True(list.IsActivableSkill("Heal"));
        }

        [Fact]
        public void ActivableNaNameIsFoundOnceLookedUp()
        {
            var list = Load(Entry(1, "Heal", "Cure"));

            // The NA name counts for IsActivableSkill only after a lookup by that name has found
            // the skill.
            Assert.False(list.IsActivableSkill("Cure"));
            Assert.Equal(1u, list["Cure"].Id);
            Assert.True(list.IsActivableSkill("Cure"));
            Assert.Equal(1u, list["Cure"].Id);
        }

        [Fact]
        public void SharedEuNameKeepsTheHigherLevelUnlessEuAndNaMatch()
        {
            // Levels 1, 3 and 2 under one EU name: the level-3 skill, id 2, wins whatever its
            // place in the file.
            var levels = Load(Entry(1, "Heal", level: 1), Entry(2, "Heal", level: 3), Entry(3, "Heal", level: 2));
            Assert.Equal(2u, levels["Heal"].Id);

            // Here id 2 wins despite level 1 because its EU and NA names match ignoring case.
            var same = Load(Entry(1, "Bolt", "Other", level: 5), Entry(2, "Bolt", "BOLT", level: 1));
            Assert.Equal(2u, same["Bolt"].Id);
        }

        [Fact]
        public void StateCopiesASkillOrCarriesAnIdAlone()
        {
            var state = new State(Load(Entry(7, "Heal", "Cure", "Hoe", level: 9, activable: false))[7]);

            // The mpconsume value 5 comes back as MulticastCount.
            Assert.Equal(new object[] { 7u, "Heal", "Cure", "Hoe", "ru7", (eSkillType)1, (eSkillTypeSecondary)2, (eSkillCastType)3, (eDispell)4, 9u, 5u, false },
                new object[] { state.Id, state.Name_Eu, state.Name_Na, state.Name_Kr, state.Name_Ru, state.SkillType, state.SkillTypeSecondary,
                    state.SkillCastType, state.DispellType, state.Level, state.MulticastCount, state.IsActivable });

            var bare = new State(8);
            Assert.Equal(8u, bare.Id);
            // A State made from an id alone has an empty EU name, not null.
            Assert.Equal("", bare.Name_Eu);
        }
    }
}
