using System;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    public static class HeroStatsHelper
    {
        /// <summary>
        /// Sets the XP at which the hero's level starts and the XP the next level needs.
        /// </summary>
        public static void InitHeroXP(Hero hero)
        {
            throw new NotImplementedException("Quests, acts, rewards and mercenary jobs work (QuestsHelper)");
        }
    }
}
