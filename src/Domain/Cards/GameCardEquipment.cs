using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Character;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// A card the player owns: an item, a spell.
    /// </summary>
    public class GameCard
    {
        public string Name;
        /// <summary>
        /// The id of this very card, unique among the player's cards.
        /// </summary>
        public string AssignedCardId;
    }

    /// <summary>
    /// An item of equipment: its kind, rarity and prices, what the hero needs to wear it, its own
    /// bonuses and the gems socketed in it.
    /// </summary>
    public class GameCardEquipment : GameCard
    {
        public XQConsts.EquipCategories EquipmentCategory;
        public XQConsts.EquipSubCategories EquipmentSubCategory;
        /// <summary>
        /// The catalogue number of the item's model; items of one type look alike.
        /// </summary>
        public int EquipmentType;
        public XQConsts.EquipRarities Rarity;
        public int GoldCost;
        public int SellCost;
        public int RepairCost;
        public bool IsUnidentified;
        public int MinHeroLevel;
        public StdStats RequiredStats = new StdStats();
        public EquipmentEffects Effects = new EquipmentEffects();
        /// <summary>
        /// The item's own bonuses.
        /// </summary>
        public List<EquipmentAffix> Affixes = new List<EquipmentAffix>();
        /// <summary>
        /// The gems socketed in the item, at most SuffixesSlots of them.
        /// </summary>
        public List<EquipmentAffix> Suffixes = new List<EquipmentAffix>();
        public int SuffixesSlots;
    }
}
