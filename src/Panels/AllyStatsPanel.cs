using System;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// An ally for hire: name, level and costs, and the hire button.
    /// </summary>
    public class AllyStatsPanel : BaseUI
    {
        public delegate void HireAllyClickedDelegate();
        public event HireAllyClickedDelegate HireAllyClicked;

        public void SetCurrentCharacter(Ally ally)
        {
            throw new NotImplementedException("The menu scenes work: About, Act selection, Act complete, Ally hiring");
        }
    }
}
