/*
 * Holds the extra reach a melee attack adds, which is zero by default.
 */
namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    public class MeleeStats
    {
        public float ExtraRange;
    }
}
