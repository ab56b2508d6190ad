using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    public static class HeroStatsHelper
    {
        /// <summary>
        /// The XP curve every hero uses: level L takes XPPerLevel * L to get through, so it starts
        /// at XPPerLevel * L * (L - 1) / 2 (level 1 at 0) and the next level needs
        /// XPPerLevel * L * (L + 1) / 2. With this figure a primary quest, which pays one level's
        /// span, takes a hero through about one level.
        /// </summary>
        private const long XPPerLevel = 1000;

        /// <summary>
        /// Sets the XP at which the hero's level starts and the XP the next level needs.
        /// </summary>
        public static void InitHeroXP(Hero hero)
        {
            long level = hero.CharLevel;
            hero.StartLevelRequiredXP = XPPerLevel * level * (level - 1) / 2;
            hero.NextLevelRequiredXP = XPPerLevel * level * (level + 1) / 2;
        }
    }
}
