/*
 * Exercises the character stats panel, the hero's derived figures and the name-editing dialog
 * through the stub engine. A hero with fixed attributes and two items is shown in a panel whose
 * fields are filled the way its prefab would fill them, and the tests read back the texts, colors,
 * row lists and button visibility the panel produces. Button handlers are called directly in place
 * of clicks, and afterward the hero is checked for spent or returned points and for moved
 * equipment. The name dialog is loaded as a scene through SceneManager, so each of its tests
 * replaces the scene the previous one left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// Tests in this collection run one at a time, because SceneManager keeps its loaded scenes in
    /// static fields that the name-dialog tests change.
    /// </summary>
    [Collection("GameState")]
    public class CharStatsPanelTests
    {
        /// <summary>
        /// Raised is the color the panel gives an attribute lifted by equipment (Str here, 10 + 5
        /// from the sword); Plain is for one at its own value, like Dex.
        /// </summary>
        private static readonly Color Raised = new Color(0.45f, 0.4f, 1f);
        private static readonly Color Plain = new Color(0.95f, 0.5f, 0.12f);

        private static EquipmentAffix Affix(XQConsts.EquipmentAffixesTypes type, int value)
        {
            return new EquipmentAffix { Type = type, Value = value };
        }

        /// <summary>
        /// Level 3, 10 points in each attribute, 2 points to spend; a 12-20 sword with +5 Str,
        /// +10 % damage and a +4 fire gem, and a shield with 20 armor, 15 % block and +50 life.
        /// </summary>
        private static Hero MakeHero()
        {
            var hero = new Hero(false) { Name = "Aldo", CharLevel = 3, CurrentXP = 3500, NextLevelRequiredXP = 6000, AvailableStatsPoints = 2 };
            var sword = new GameCardEquipment { Name = "Sword" };
            sword.Effects.DamageMin = 12;
            sword.Effects.DamageMax = 20;
            sword.Affixes.Add(Affix(XQConsts.EquipmentAffixesTypes.strengthV, 5));
            sword.Affixes.Add(Affix(XQConsts.EquipmentAffixesTypes.dmg_pct, 10));
            sword.Suffixes.Add(Affix(XQConsts.EquipmentAffixesTypes.firedmgV_pct, 4));
            var shield = new GameCardEquipment { Name = "Shield" };
            shield.Effects.ArmorClass = 20;
            shield.Effects.BlockPct = 15;
            shield.Affixes.Add(Affix(XQConsts.EquipmentAffixesTypes.lifeV, 50));
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Weapon, sword);
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Shield, shield);
            return hero;
        }

        private static GameObject Row()
        {
            var go = new GameObject();
            go.AddComponent<Text>();
            return go;
        }

        /// <summary>
        /// The panel as its prefab holds it: every Text, Button (with its label) and GameObject
        /// field filled with a child object, row prefabs holding a Text, a respec dialog; then
        /// instantiated, which runs Awake on the copy.
        /// </summary>
        private static CharStatsPanel MakePanel()
        {
            var root = new GameObject("CharStatsPanel");
            var panel = root.AddComponent<CharStatsPanel>();
            // GetFields returns only public fields; each one gets a child object named after it,
            // and a field whose type matches none of the three cases below keeps its child but
            // stays unset.
            foreach (var field in typeof(CharStatsPanel).GetFields())
            {
                var child = new GameObject(field.Name);
                child.transform.SetParent(root.transform);
                if (field.FieldType == typeof(Text))
                    field.SetValue(panel, child.AddComponent<Text>());
                else if (field.FieldType == typeof(Button))
                {
                    field.SetValue(panel, child.AddComponent<Button>());
                    // A child named Text with a Text component stands in for the button's label.
                    var label = new GameObject("Text");
                    label.AddComponent<Text>();
                    label.transform.SetParent(child.transform);
                }
                else if (field.FieldType == typeof(GameObject))
                    field.SetValue(panel, child);
            }
            // Set after the loop so that each row prefab is an object holding a Text, which Rows
            // later reads from every grid child.
            panel.statsDetailsTextPrefab = Row();
            panel.statsInfoTextPrefab = Row();
            var dlg = new GameObject("dlgConfirmRespec");
            dlg.transform.SetParent(root.transform);
            panel.dlgConfirmRespec = dlg.AddComponent<ConfirmDialog>();
            return Object.Instantiate(panel);
        }

        /// <summary>
        /// Returns the text of each child of grid in child order, so the assertions also check the
        /// order of the rows.
        /// </summary>
        private static List<string> Rows(GameObject grid)
        {
            var rows = new List<string>();
            for (int i = 0; i < grid.transform.childCount; i++)
                rows.Add(grid.transform.GetChild(i).gameObject.GetComponent<Text>().text);
            return rows;
        }

        [Fact]
        public void SetCurrentCharacterShowsTheHerosFigures()
        {
            var panel = MakePanel();
            panel.SetCurrentCharacter(MakeHero());

            Assert.Equal("Aldo", panel.txtCharName.text);
            Assert.Equal("3", panel.txtCharLevel.text);
            Assert.Equal("3500/6000", panel.txtCharXp.text);
            // Str 15 is the base 10 plus the sword's +5 Str affix and shows in the Raised color;
            // Dex has no bonus and stays Plain at 10.
            Assert.Equal("15", panel.txtStatsStr.text);
            Assert.Equal(Raised, panel.txtStatsStr.color);
            Assert.Equal("10", panel.txtStatsDex.text);
            Assert.Equal(Plain, panel.txtStatsDex.color);
            Assert.Equal("2", panel.txtStatsPoints.text);
            // HP 100 + 20 * 2 levels + 10 * 10 Con + 50; MP 50 + 5 * 2 + 10 * 10 Int.
            Assert.Equal("290", panel.txtCharHp.text);
            Assert.Equal("160", panel.txtCharMp.text);
            // Damage (12-20) * (1 + 15 % Str + 10 %) = 15-25, average 20 at 103 % attack speed.
            Assert.Equal("20.6", panel.txtCharAttack.text);
            // Defense 20 is the shield's armor alone, since the sword adds none.
            Assert.Equal("20", panel.txtCharDefense.text);
            // Elemental damage 4 comes from the sword's fire suffix and Block 15% from the shield;
            // the HP and MP rows repeat the figures checked above.
            Assert.Equal(new[]
            {
                "Damage: 15 - 25", "Elemental damage: 4", "Damage per second: 20.6", "", "Armor: 20",
                "Damage reduction: 12%", "HP: 290", "MP: 160", "HP Regen: 1.4/sec", "MP Regen: 1.5/sec",
                "Block Chances: 15%", "Dodge Chances: 1%", "Critical Hit: 6%", "Missed Hit: 5%",
                "Movement Speed: 100%", "Attack Speed: 103%", "Life Leech: 0%", "Magic Leech: 0%",
                "Gold Found: 100%", "Drop Luck: 100%"
            }, Rows(panel.gridStatsDetails));
            // One row per attribute effect: 15 Str gives +15% damage, 10 Dex gives the 3% that
            // makes attack speed 103%, and 10 Int and 10 Con give +100 MP and +100 HP, matching
            // the 10 per point in the comment above.
            Assert.Equal(new[]
            {
                "STRENGTH adds +15% damage", "DEXTERITY adds +0.8% critical hit chances",
                "DEXTERITY adds +0.8% dodge chances", "DEXTERITY adds +3% attack speed",
                "INTELLIGENCE adds +100 MP", "INTELLIGENCE adds +0.3 MP/sec regen", "CONSTITUTION adds +100 HP"
            }, Rows(panel.gridInfoDetails));

            // A refresh replaces the rows instead of adding to them.
            panel.LoadCharStats();
            // 20 is the number of rows listed above, so the second load did not append a second
            // set.
            Assert.Equal(20, panel.gridStatsDetails.transform.childCount);
        }

        [Fact]
        public void EachIncreaseButtonSpendsOnePointWhilePointsRemain()
        {
            var panel = MakePanel();
            var hero = MakeHero();
            // Four points for five clicks, so the last Con click finds none left.
            hero.AvailableStatsPoints = 4;
            panel.SetCurrentCharacter(hero);
            Assert.True(panel.btnIncreaseStatsStr.gameObject.activeSelf);
            Assert.False(panel.btnStatsCancel.gameObject.activeSelf);

            panel.ButtonIncreaseSTRClicked();
            panel.ButtonIncreaseDEXClicked();
            panel.ButtonIncreaseINTClicked();
            Assert.True(panel.btnIncreaseStatsCon.gameObject.activeSelf);
            panel.ButtonIncreaseCONClicked();
            // This second Con click comes with no points left and changes nothing, which is why
            // UserCon ends at 1.
            panel.ButtonIncreaseCONClicked();

            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { hero.Stats.UserStr, hero.Stats.UserDex, hero.Stats.UserInt, hero.Stats.UserCon });
            Assert.Equal(0, hero.AvailableStatsPoints);
            Assert.Equal("16", panel.txtStatsStr.text);
            // HP 300 is the earlier 290 plus 10 for the one Con point spent.
            Assert.Equal("300", panel.txtCharHp.text);
            // With no points left the increase buttons are hidden, while Cancel shows once any
            // point has been spent.
            Assert.False(panel.btnIncreaseStatsStr.gameObject.activeSelf);
            Assert.False(panel.btnIncreaseStatsCon.gameObject.activeSelf);
            Assert.True(panel.btnStatsCancel.gameObject.activeSelf);
        }

        [Fact]
        public void CancelGivesBackEveryPointAndReportsOnlyAChangedEquipment()
        {
            var panel = MakePanel();
            var hero = MakeHero();
            int updates = 0;
            panel.HeroEquipmentUpdated += () => updates++;
            panel.SetCurrentCharacter(hero);
            panel.ButtonIncreaseSTRClicked();
            panel.ButtonIncreaseCONClicked();

            // Cancel puts both spent points back and, since no equipment changes, does not raise
            // HeroEquipmentUpdated.
            panel.ButtonCancelStatsClicked();
            Assert.Equal(2, hero.AvailableStatsPoints);
            Assert.Equal(0, hero.Stats.UserStr + hero.Stats.UserCon);
            Assert.Equal("15", panel.txtStatsStr.text);
            Assert.True(panel.btnIncreaseStatsStr.gameObject.activeSelf);
            Assert.Equal(0, updates);

            // A helmet put on with the spent Str point comes off when Cancel takes the point back.
            panel.ButtonIncreaseSTRClicked();
            var helmet = new GameCardEquipment { Name = "Helmet" };
            helmet.RequiredStats.Str = 11;
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Helmet, helmet);
            // The helmet was put straight into its slot; Cancel drops the hero's own Str from 11
            // back to 10, below the helmet's 11 (the sword's +5 does not count toward
            // requirements, or Str 15 would still qualify), so the helmet moves to the inventory,
            // the event fires once and the sword stays on.
            panel.ButtonCancelStatsClicked();
            Assert.Equal(1, updates);
            Assert.Null(hero.EquipmentSlots.Get(XQConsts.EquipSlots.Helmet));
            Assert.Contains(helmet, hero.Inventory);
            Assert.NotNull(hero.EquipmentSlots.Get(XQConsts.EquipSlots.Weapon));
        }

        [Fact]
        public void DetailsToggleRespecDialogAndNewName()
        {
            var panel = MakePanel();
            panel.SetCurrentCharacter(MakeHero());
            // The details panel starts hidden after SetCurrentCharacter, and each click flips it.
            Assert.False(panel.pnlStatsDetails.activeSelf);
            panel.ButtonStatsDetailsClicked();
            Assert.True(panel.pnlStatsDetails.activeSelf);
            panel.ButtonStatsDetailsClicked();
            Assert.False(panel.pnlStatsDetails.activeSelf);

            // IsDialogOpen turns true once the respec button shows the confirm dialog that
            // MakePanel attached.
            Assert.False(panel.IsDialogOpen());
            panel.ButtonRespecStatsClicked();
            Assert.True(panel.IsDialogOpen());

            panel.UpdateHeroName("Brenna");
            Assert.Equal("Brenna", panel.txtCharName.text);
        }

        /// <summary>
        /// Requirements: level, and the hero's own attributes (10 each here). The item's own +5 Str
        /// does not count toward its own Str requirement.
        /// </summary>
        [Theory]
        [InlineData(3, 3, 10, 0, true)]
        [InlineData(2, 3, 10, 0, false)]
        [InlineData(3, 1, 12, 5, false)]
        public void EquippableNeedsLevelAndOwnAttributes(int heroLevel, int minLevel, int reqStr, int ownStrBonus, bool expected)
        {
            // Row 1: level 3 meets 3 and Str 10 meets 10. Row 2: level 2 is below 3. Row 3: Str 10
            // falls short of 12, though counting the item's own +5 would have made it 15.
            var hero = new Hero(false) { CharLevel = heroLevel };
            var item = new GameCardEquipment { MinHeroLevel = minLevel };
            item.RequiredStats.Str = reqStr;
            item.Affixes.Add(Affix(XQConsts.EquipmentAffixesTypes.strengthV, ownStrBonus));
            Assert.Equal(expected, CardsHelper.IsEquipmentEquippable(item, hero));

            // Setting the slot bypasses the requirement check; in these rows CheckHeroesEquipment
            // returns true exactly when it takes the item off, which leaves the ring slot empty.
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Ring, item);
            Assert.Equal(!expected, hero.CheckHeroesEquipment());
            Assert.Equal(expected, hero.EquipmentSlots.Get(XQConsts.EquipSlots.Ring) != null);
        }

        [Fact]
        public void FiguresFollowTheirRules()
        {
            var hero = new Hero(false) { CharLevel = 2 };
            // Unarmed 1-2 raised 10 % by Str; the flag adds the elemental damage to each hit.
            Assert.Equal(new[] { 1, 2 }, hero.GetCurrentDamage(false));
            Assert.Equal(0f, hero.GetCurrentDamageReduction());
            var armor = new GameCardEquipment();
            armor.Effects.ArmorClass = 80;
            armor.Effects.BlockPct = 90;
            armor.Affixes.Add(Affix(XQConsts.EquipmentAffixesTypes.armor_pct, 25));
            armor.Affixes.Add(Affix(XQConsts.EquipmentAffixesTypes.icedmgV_pct, 3));
            armor.Affixes.Add(Affix(XQConsts.EquipmentAffixesTypes.dodge_pct, 80));
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Armor, armor);

            // With the flag set, the armor's +3 ice damage is added to both ends of the unarmed
            // 1-2 hit, giving 4-5.
            Assert.Equal(new[] { 4, 5 }, hero.GetCurrentDamage(true));
            bool fire, ice, light, poison;
            Assert.Equal(3, hero.GetElementalDamage(out fire, out ice, out light, out poison));
            Assert.True(ice && !fire && !light && !poison);
            // 80 * 1.25 = 100 armor halves damage at level 2 (50 per level).
            Assert.Equal(100, hero.GetCurrentArmor());
            Assert.Equal(0.5f, hero.GetCurrentDamageReduction());
            // Block 90 and dodge 80 both come back as 75, so each is capped there; miss stays at 5
            // since nothing here changes it.
            Assert.Equal(75, hero.GetBlockPct());
            Assert.Equal(75, hero.GetDodgePct());
            Assert.Equal(5, hero.GetMissPct());
        }

        /// <summary>
        /// reports gets one tuple per EditCharNameDialogClosed: the result, the name reported and
        /// whether the dialog was still open when the event ran.
        /// </summary>
        private static EditCharNameDialog MakeNameDialog(List<(bool, string, bool)> reports)
        {
            // Loaded through the engine, with nothing wired by the caller.
            SceneManager.LoadScene("EditCharNameDialog");
            // In this stub the scene's only root is an object named after the scene carrying the
            // dialog script, and Single mode has unloaded any earlier scene, so index 0 is this
            // test's dialog.
            var dlg = SceneManager.GetActiveScene().GetRootGameObjects()[0].GetComponent<EditCharNameDialog>();
            dlg.EditCharNameDialogClosed += (d, result, name) => reports.Add((result, name, d.IsOpen));
            dlg.SetCurrentCharName("Aldo");
            dlg.Show();
            return dlg;
        }

        [Fact]
        public void NameDialogConfirmReportsTheNewNameOnceHidden()
        {
            var reports = new List<(bool, string, bool)>();
            var dlg = MakeNameDialog(reports);
            dlg.txtEditName.text = "Talia Stormborn";
            dlg.ButtonConfirmClicked();
            // IsOpen false in the report shows the event is raised after the dialog hides, and the
            // typed name is passed on as entered.
            Assert.Equal(new[] { (true, "Talia Stormborn", false) }, reports);
        }

        [Theory]
        [InlineData("")]
        [InlineData("   ")]
        public void NameDialogIgnoresABlankName(string name)
        {
            var reports = new List<(bool, string, bool)>();
            var dlg = MakeNameDialog(reports);
            dlg.txtEditName.text = name;
            dlg.ButtonConfirmClicked();
            // Empty and whitespace-only names raise no event and leave the dialog open.
            Assert.Empty(reports);
            Assert.True(dlg.IsOpen);
        }

        [Fact]
        public void NameDialogCancelReportsTheGivenName()
        {
            var reports = new List<(bool, string, bool)>();
            var dlg = MakeNameDialog(reports);
            dlg.txtEditName.text = "Brenna";
            dlg.ButtonCancelClicked();
            // Cancel reports false with the name given to SetCurrentCharName, not the text typed
            // into the field.
            Assert.Equal(new[] { (false, "Aldo", false) }, reports);
        }
    }
}
