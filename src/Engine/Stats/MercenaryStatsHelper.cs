using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    public static class MercenaryStatsHelper
    {
        /// <summary>
        /// The act's mercenary jobs, new objects on each call.
        /// </summary>
        public static List<MercenaryQuestInfo> GetMercenaryQuestsInfo(int actNumber)
        {
            throw new NotImplementedException("Quests, acts, rewards and mercenary jobs work (QuestsHelper)");
        }
    }
}
