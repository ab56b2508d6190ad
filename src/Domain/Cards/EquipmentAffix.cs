/*
 * Holds one rolled equipment modifier as a JSON record with short property keys, and turns it into
 * a line of player-facing text. Both the constructor and Init give the affix a GUID string id.
 * Init also restores the id when deserialization has set AffixId to null or empty. GetDescription
 * picks a text template by Type and can hide the numbers behind "???" for unidentified items.
 */
using System;
using Newtonsoft.Json;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    public class EquipmentAffix
    {
        /// <summary>
        /// The short key "afi" is the name used in stored JSON, so renaming it stops existing data
        /// from filling this field.
        /// </summary>
        [JsonProperty("afi")]
        public string AffixId;
        /// <summary>
        /// StringEnumConverter writes the enum by member name rather than by number, so renaming a
        /// member changes the stored text and breaks reading older data that uses the old name.
        /// </summary>
        [JsonProperty("at"), JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Common.XQConsts.EquipmentAffixesTypes Type;

        [JsonProperty("lv")]
        public int Level;
        [JsonProperty("v")]
        public int Value;
        /// <summary>
        /// Only the icedmgV_pct and stun_pct descriptions read this value, and they show it as
        /// seconds.
        /// </summary>
        [JsonProperty("lt")]
        public float EffectLength;

        public EquipmentAffix()
        {
            this.AffixId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Call this after deserialization, because a JSON null or empty "afi" overwrites the GUID
        /// that the constructor assigned.
        /// </summary>
        public void Init()
        {
            if (string.IsNullOrEmpty(this.AffixId))
            {
                this.AffixId = Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// Example: with Type dmg_pct and Value 15 this returns "+15% Damage", and with
        /// isUnidentified true it returns "+???% Damage".
        /// </summary>
        public string GetDescription(bool isUnidentified)
        {
            var valueText = isUnidentified ? "???" : this.Value.ToString();
            // float.ToString uses the current culture, so an EffectLength of 2.5 can print as
            // "2,5" in some locales.
            var lengthText = isUnidentified ? "???" : this.EffectLength.ToString();

            switch (this.Type)
            {
                case Common.XQConsts.EquipmentAffixesTypes.dmg_pct:
                    return "+" + valueText + "% Damage";
                case Common.XQConsts.EquipmentAffixesTypes.dodge_pct:
                    return "+" + valueText + "% Dodge";
                case Common.XQConsts.EquipmentAffixesTypes.crit_pct:
                    return "+" + valueText + "% Critical Chance";
                // The text is chosen by case and not by the name's suffix, so dmgV_pct prints a
                // flat number with no percent sign even though its name ends in _pct.
                case Common.XQConsts.EquipmentAffixesTypes.dmgV_pct:
                    return "+" + valueText + " Damage";
                case Common.XQConsts.EquipmentAffixesTypes.atkspeed_pct:
                    return "+" + valueText + "% Attack Speed";
                case Common.XQConsts.EquipmentAffixesTypes.firedmgV_pct:
                    return "+" + valueText + " Fire Damage";
                case Common.XQConsts.EquipmentAffixesTypes.lightdmgV_pct:
                    return "+" + valueText + " Light Damage";
                case Common.XQConsts.EquipmentAffixesTypes.icedmgV_pct:
                    return "+" + valueText + " Cold Damage (" + lengthText + " secs)";
                case Common.XQConsts.EquipmentAffixesTypes.poisondmgV_pct:
                    return "+" + valueText + " Poison Damage";
                case Common.XQConsts.EquipmentAffixesTypes.armor_pct:
                    return "+" + valueText + "% Defense";
                case Common.XQConsts.EquipmentAffixesTypes.manaV:
                    return "+" + valueText + " Mana Points";
                case Common.XQConsts.EquipmentAffixesTypes.lifeV:
                    return "+" + valueText + " Life Points";
                case Common.XQConsts.EquipmentAffixesTypes.strengthV:
                    return "+" + valueText + " Strength";
                case Common.XQConsts.EquipmentAffixesTypes.dexV:
                    return "+" + valueText + " Dexterity";
                case Common.XQConsts.EquipmentAffixesTypes.intV:
                    return "+" + valueText + " Intelligence";
                case Common.XQConsts.EquipmentAffixesTypes.conV:
                    return "+" + valueText + " Constitution";
                // This template puts a minus before Value, so a Value of 10 reads "-10% Spell
                // cooldown".
                case Common.XQConsts.EquipmentAffixesTypes.redmagic_cooldown_pct:
                    return "-" + valueText + "% Spell cooldown";
                case Common.XQConsts.EquipmentAffixesTypes.liferegen_pct:
                    return "+" + valueText + "% Life regeneration";
                case Common.XQConsts.EquipmentAffixesTypes.manaregen_pct:
                    return "+" + valueText + "% Mana regeneration";
                case Common.XQConsts.EquipmentAffixesTypes.lifeleech:
                    return "Converts " + valueText + "% of any damage to life";
                case Common.XQConsts.EquipmentAffixesTypes.manaleech:
                    return "Converts " + valueText + "% of any damage to mana";
                case Common.XQConsts.EquipmentAffixesTypes.redpoisonlength:
                    return "Reduce poison length by " + valueText + "%";
                case Common.XQConsts.EquipmentAffixesTypes.movspeed_pct:
                    return "+" + valueText + "% Movement Speed";
                case Common.XQConsts.EquipmentAffixesTypes.luck_pct:
                    return "+" + valueText + "% Luck on drop";
                case Common.XQConsts.EquipmentAffixesTypes.gold_pct:
                    return "+" + valueText + "% Gold dropped";
                case Common.XQConsts.EquipmentAffixesTypes.durability_pct:
                    return "+" + valueText + "% Durability";
                // This text ignores Value and isUnidentified, so it is the same in every case.
                case Common.XQConsts.EquipmentAffixesTypes.indistruct:
                    return "Indestructible";
                case Common.XQConsts.EquipmentAffixesTypes.splash_pct:
                    return "+" + valueText + "% Splash Damage";
                case Common.XQConsts.EquipmentAffixesTypes.stun_pct:
                    return "+" + valueText + "% Stun (" + lengthText + " secs)";
            }

            // A Type with no case here returns an empty string rather than throwing an exception.
            return string.Empty;
        }

    }
}
