/*
 * Turns enemy and ally enum values into display text using fixed lookup tables in two static
 * methods that share no state. GetEnemyName switches on the enemy type to pick a base name. If no
 * case matched, it falls back to the enum's own identifier. Then, only for types whose case turned
 * on the variant flag, it adds a variant word before or after the name. GetAllyDescs fills a
 * two-slot string array the same way, with the first slot as the name and the same identifier
 * fallback, and every case shown leaves the second slot empty.
 */
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    /// <summary>
    /// Has no fields or instance members, so both lookups depend only on their arguments.
    /// </summary>
    public class EnemyStatsHelper
    {
        /// <summary>
        /// Builds an enemy's on-screen name from its type and variant. The variant acts in two
        /// ways: a few cases pick a different base name from it, and types that set showVariant get
        /// a prefix or suffix afterwards. For example, goblin with archer gives "Goblin Archer" and
        /// goblin with fat gives "Fat Goblin". Spider with archer stays "Spider" because spider
        /// leaves showVariant false.
        /// </summary>
        public static string GetEnemyName(XQConsts.EnemiesTypes enemyType, XQConsts.EnemiesVariants enemyVariant)
        {
            // The empty start value also marks "no case matched" for the test after the switch, so
            // a case that assigned an empty name would be replaced by the enum identifier.
            string result = string.Empty;

            // Only plain rank-and-file types turn this on. Leaders, giants, bosses and the types
            // whose variant already picks the base name leave it false, so their variant never
            // shows up in the text.
            bool showVariant = false;

            // A type with no case here falls out of the switch with result still empty and is
            // handled by the fallback below.
            switch (enemyType)
            {
                case XQConsts.EnemiesTypes.spider:
                    {
                        result = "Spider";
                        break;
                    }
                // Setting showVariant makes the final text depend on the variant, e.g. goblin with
                // wizard becomes "Goblin Wizard".
                case XQConsts.EnemiesTypes.goblin:
                    {
                        result = "Goblin";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.troll_giant:
                    {
                        result = "Giant Troll";
                        break;
                    }
                case XQConsts.EnemiesTypes.zombie:
                    {
                        result = "Zombie";
                        showVariant = true;
                        break;
                    }
                // Leader and giant types carry their own fixed names and leave showVariant off, so
                // zombie_leader reads "Giant Zombie" whatever variant it is given.
                case XQConsts.EnemiesTypes.zombie_leader:
                    {
                        result = "Giant Zombie";
                        break;
                    }
                case XQConsts.EnemiesTypes.spider1_giant:
                    {
                        result = "Giant Spider";
                        break;
                    }
                case XQConsts.EnemiesTypes.spider2_arachnid:
                    {
                        result = "Infested Spider";
                        break;
                    }
                case XQConsts.EnemiesTypes.spider3_mutant:
                    {
                        result = "Mutant Spider";
                        break;
                    }
                case XQConsts.EnemiesTypes.spider4_alien:
                    {
                        result = "Spider Lord";
                        break;
                    }
                case XQConsts.EnemiesTypes.orc:
                    {
                        result = "Orc";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.ogre:
                    {
                        result = "Ogre";
                        break;
                    }
                case XQConsts.EnemiesTypes.fat_ogre:
                    {
                        result = "Rotten Ogre";
                        break;
                    }
                case XQConsts.EnemiesTypes.hellrot:
                    {
                        result = "Hellrot";
                        break;
                    }
                case XQConsts.EnemiesTypes.demon_dark:
                    {
                        result = "Shadow Demon";
                        break;
                    }
                case XQConsts.EnemiesTypes.skeleton:
                    {
                        result = "Skeleton";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.wraith:
                    {
                        result = "Wraith";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.ghoul:
                    {
                        result = "Ghoul";
                        break;
                    }
                case XQConsts.EnemiesTypes.ratkin:
                    {
                        result = "Ratkin";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.ratkin_leader:
                    {
                        result = "Ratkin Champion";
                        break;
                    }
                case XQConsts.EnemiesTypes.poison_trap:
                    {
                        result = "Poison Trap";
                        break;
                    }
                case XQConsts.EnemiesTypes.poison_claw:
                    {
                        if(enemyVariant == XQConsts.EnemiesVariants.wizard)
                        {
                            result = "Poison Claw";
                        }
                        else
                        {
                            result = "Poison Claw";
                        }
                        
                        
                        break;
                    }
                case XQConsts.EnemiesTypes.pangolin:
                    {
                        result = "Evil Pangolin";
                        break;
                    }
                case XQConsts.EnemiesTypes.insect:
                    {
                        // Here the variant selects a whole different name instead of decorating
                        // one. Wizard gives "Squish" and any other variant gives "Tremor", and
                        // since showVariant stays false nothing is added.
                        if(enemyVariant== XQConsts.EnemiesVariants.wizard)
                        {
                            result = "Squish";
                        }
                        else
                        {
                            result = "Tremor";
                        }
                        
                        break;
                    }
                // The parazite types all use fixed names that differ from their enum identifiers
                // and ignore the variant.
                case XQConsts.EnemiesTypes.parazite_slider:
                    {
                        result = "Slider";
                        break;
                    }
                case XQConsts.EnemiesTypes.parazite_spider:
                    {
                        result = "Parazite Spider";
                        break;
                    }
                case XQConsts.EnemiesTypes.parazite_soldier:
                    {
                        result = "Abnocry Soldier";
                        break;
                    }
                case XQConsts.EnemiesTypes.parazite_slug:
                    {
                        result = "Slurog";
                        break;
                    }
                case XQConsts.EnemiesTypes.parazite_fat:
                    {
                        result = "Regnir";
                        break;
                    }
                case XQConsts.EnemiesTypes.parazite_hunter:
                    {
                        result = "Bekor";
                        break;
                    }
                case XQConsts.EnemiesTypes.parazite_juggernaut:
                    {
                        result = "Usagrut";
                        break;
                    }
                // Unlike demon_dark, this demon type shows its variant, so demon_dog with strong
                // reads "Strong Dogarian".
                case XQConsts.EnemiesTypes.demon_dog:
                    {
                        result = "Dogarian";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.rain_soldier:
                    {
                        result = "Bladepaw";
                        break;
                    }
                case XQConsts.EnemiesTypes.rain_mage:
                    {
                        result = "Sorrowtalon";
                        break;
                    }
                case XQConsts.EnemiesTypes.rain_leader_warrior:
                    {
                        result = "Smokeseeker";
                        break;
                    }
                case XQConsts.EnemiesTypes.rain_leader_giant:
                    {
                        result = "Dreadgolem";
                        break;
                    }
                case XQConsts.EnemiesTypes.white_ghost:
                    {
                        result = "Galman";
                        break;
                    }
                // Plain troll shows variants while troll_giant does not: troll with archer gives
                // "Troll Archer", but troll_giant with archer is just "Giant Troll".
                case XQConsts.EnemiesTypes.troll:
                    {
                        result = "Troll";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.lizard:
                    {
                        result = "Lizardman";
                        showVariant = true;
                        break;
                    }
                case XQConsts.EnemiesTypes.lizard_leader:
                    {
                        result = "Lizardman Champion";
                        break;
                    }
                case XQConsts.EnemiesTypes.cyclop:
                    {
                        result = "Cyclop";
                        break;
                    }
                case XQConsts.EnemiesTypes.cyclop_leader:
                    {
                        result = "Cyclop Giant";
                        break;
                    }
                case XQConsts.EnemiesTypes.beasts:
                    {
                        // The variant chooses between two different creatures, "Leopard Shaman"
                        // for wizard and "Werewolf" for anything else, with no suffix added
                        // afterwards.
                        if(enemyVariant == XQConsts.EnemiesVariants.wizard)
                        {
                            result = "Leopard Shaman";
                        }
                        else
                        {
                            result = "Werewolf";
                        }
                            
                        break;
                    }
                case XQConsts.EnemiesTypes.pighead:
                    {
                        result = "Pighead";
                        break;
                    }
                case XQConsts.EnemiesTypes.centaur:
                    {
                        result = "Desert Centaur";
                        break;
                    }
                case XQConsts.EnemiesTypes.merc_knight:
                    {
                        result = "Dark Knight";
                        break;
                    }
                case XQConsts.EnemiesTypes.merc_fallen_angel:
                    {
                        result = "Fallen Angel";
                        break;
                    }
                case XQConsts.EnemiesTypes.merc_evil_priest:
                    {
                        result = "Evil Priest";
                        break;
                    }
                case XQConsts.EnemiesTypes.merc_golem1:
                    {
                        result = "Air Golem";
                        break;
                    }
                case XQConsts.EnemiesTypes.merc_golem2:
                    {
                        result = "Insect Golem";
                        break;
                    }
                case XQConsts.EnemiesTypes.merc_golem3:
                    {
                        result = "Obsidian Golem";
                        break;
                    }
                case XQConsts.EnemiesTypes.merc_golem4:
                    {
                        result = "Steam Golem";
                        break;
                    }
                // Boss names are fixed whatever the variant; among the bosses, only
                // boss_twinsdemon below reads it.
                case XQConsts.EnemiesTypes.boss_arachnya:
                    {
                        result = "Arachnya";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_axemaster:
                    {
                        result = "Salgan";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_destroyer:
                    {
                        result = "Destroyer";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_fire_demon:
                    {
                        result = "Tor'ath";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_reptil:
                    {
                        result = "Netherclaw";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_dragon:
                    {
                        result = "Rughar";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_leviathan:
                    {
                        result = "Leviathan";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_demongod:
                    {
                        result = "Rorgron";
                        break;
                    }
                case XQConsts.EnemiesTypes.boss_twinsdemon:
                    {
                        // One boss type covers two named figures: the wizard variant yields
                        // "Zolvach" and any other yields "Drozukag". showVariant stays false, so
                        // no suffix follows.
                        if(enemyVariant==XQConsts.EnemiesVariants.wizard)
                        {
                            result = "Zolvach";
                        }
                        else
                        {
                            result = "Drozukag";
                        }
                        
                        break;
                    }


            }
            

            // Fallback for any type the switch did not name: the raw enum identifier becomes the
            // text. This runs before the variant step, and showVariant is still false on this
            // path, so a fallback name is never decorated.
            if (string.IsNullOrEmpty(result))
            {
                result = enemyType.ToString();
            }


            // Archer and wizard become suffixes, fat and strong become prefixes, and any other
            // variant value counts as a warrior suffix. For example, orc with strong gives "Strong
            // Orc" and orc with an unlisted variant gives "Orc Warrior".
            if (showVariant == true)
            {
                if (enemyVariant == XQConsts.EnemiesVariants.archer)
                {
                    result += " Archer";
                }
                else if (enemyVariant == XQConsts.EnemiesVariants.wizard)
                {
                    result += " Wizard";
                }
                else if (enemyVariant == XQConsts.EnemiesVariants.fat)
                {
                    // Prefix instead of suffix, so the adjective reads before the noun: skeleton
                    // with fat gives "Fat Skeleton".
                    result = "Fat " + result;
                }
                else if (enemyVariant == XQConsts.EnemiesVariants.strong)
                {
                    result = "Strong " + result;
                }
                else
                {
                    // Catch-all branch: every variant not matched above lands here, so a type that
                    // shows its variant always gets some word attached.
                    result += " Warrior";
                }

            }



            // Never null or empty: it is either a case name, possibly decorated, or the text from
            // the enum's ToString.
            return result;
        }

        /// <summary>
        /// Returns a new two-element array on each call. Slot 0 holds the ally's display name, and
        /// slot 1 holds a second text that every case here leaves empty.
        /// </summary>
        public static string[] GetAllyDescs(XQConsts.AllyTypes allyType)
        {
            string[] results = new string[2];

            // Both slots start as empty strings rather than null. Slot 1 is therefore usable even
            // for types outside the switch, and an empty slot 0 signals that no case matched.
            results[0] = string.Empty;
            results[1] = string.Empty;

            // Each listed type sets only the name; an unlisted type leaves both slots empty until
            // the fallback below.
            switch (allyType)
            {
                case XQConsts.AllyTypes.default_knight:
                    {
                        results[0] = "Cenon";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.barbarian1:
                    {
                        results[0] = "Brogrer";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.wizard1:
                    {
                        results[0] = "Rowan";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.paladin1:
                    {
                        results[0] = "Eryn";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.thief1:
                    {
                        results[0] = "Jag";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.shaman1:
                    {
                        results[0] = "Mera";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.dwarf1:
                    {
                        results[0] = "Thrazir";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.baron_daughter:
                    {
                        results[0] = "Leya";
                        results[1] = string.Empty;
                        break;
                    }
                case XQConsts.AllyTypes.baron_soldier:
                    {
                        results[0] = "Soldier";
                        results[1] = string.Empty;
                        break;
                    }                
                case XQConsts.AllyTypes.templar1:
                    {
                        results[0] = "Templar";
                        results[1] = string.Empty;
                        break;
                    }
            }



            // Same fallback as the enemy lookup: an unlisted ally type gets its enum identifier in
            // slot 0 and keeps an empty slot 1.
            if (string.IsNullOrEmpty(results[0]))
            {
                results[0] = allyType.ToString();
            }



            // The array is created fresh in this call, so a caller may change its slots without
            // affecting later lookups.
            return results;
        }
    }
}
