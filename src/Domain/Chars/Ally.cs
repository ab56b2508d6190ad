namespace Zenvodor.XQuestARPG1.Domain.Chars
{
    /// <summary>
    /// A companion the hero can hire, at a level and for a price.
    /// </summary>
    public class Ally
    {
        public string Name;
        public XQConsts.AllyTypes AllyType;
        public int CharLevel;
        public int HireGoldCost;
        public int HireArcanesCost;
    }
}
