/*
 * Loads the skill catalogue named by the first argument and prints the skill found for each
 * further argument, a name or an id.
 */
using System;
using LanlaZa.AionGame;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Example.exe CATALOGUE.xml [NAME|ID]...");
                return;
            }
            var skills = new SkillList(args[0]);
            for (int i = 1; i < args.Length; i++)
            {
                var skill = skills[args[i]];
                if (skill == null)
                {
                    Console.WriteLine("{0}: not found", args[i]);
                    continue;
                }
                Console.WriteLine("{0}: id {1}, EU \"{2}\", NA \"{3}\", KR \"{4}\", RU \"{5}\", level {6}, activable {7}", args[i],
                    skill.Id, skill.Name_Eu, skill.Name_Na, skill.Name_Kr, skill.Name_Ru, skill.Level, skill.IsActivable);
            }
        }
    }
}
