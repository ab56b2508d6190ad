/*
 * Drives the equipment and gem UI panels without a scene. Prefab fills each panel's public widget
 * fields with new child objects, DetailsPanel and RowPrefab add the nested affix panel and the row
 * templates, and Sword, Ring and Gem build fixed items whose numbers the assertions echo. Each
 * test sets a mode, hands the panel an item (and an index or a gem), then reads back the texts,
 * sprite names and active flags. The static XQContext.Slot holds the shared game state, and the
 * constructor points it at a new slot holding this class's hero, so details and requirement checks
 * judge items against that hero.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Slots;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Panels;
using Modes = Zenvodor.XQuestARPG1.Panels.EquipmentDetailsPanel.EquipmentDetailsModes;
using Types = Zenvodor.XQuestARPG1.Common.XQConsts.EquipmentAffixesTypes;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so other classes that also replace the
    /// static XQContext.Slot cannot swap it out in the middle of a test.
    /// </summary>
    [Collection("GameState")]
    public class EquipmentPanelsTests
    {
        /// <summary>
        /// These are the opening tags the requirement strings put around an unmet and a met
        /// requirement; the expected strings close each one with its own &lt;/color&gt;.
        /// </summary>
        private const string NotMet = "<color=#ff4a3d>";
        private const string Met = "<color=#e8e3cf>";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a new Hero and a new slot;
        /// raising the hero's level or stats or equipping items affects only that test.
        /// </summary>
        private readonly Hero hero = new Hero(false);

        public EquipmentPanelsTests()
        {
            XQContext.Slot = new GameSlot { Hero = hero };
        }

        // A panel as its prefab holds it: each public Text, Image, Button (with its label) and
        // GameObject field filled with a child object.
        private static T Prefab<T>(GameObject go = null) where T : Component
        {
            // The optional object lets RowPrefab put the panel on the same object as the row's
            // Button.
            go = go ?? new GameObject(typeof(T).Name);
            T panel = go.AddComponent<T>();
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // A field whose type lives in UnityEngine.UI (Text, Image, Button and the like)
                // gets that component on its child, and a plain GameObject field gets the child
                // itself; every other field stays unset.
                bool widget = f.FieldType.Namespace == "UnityEngine.UI";
                if (!widget && f.FieldType != typeof(GameObject))
                    continue;
                var child = new GameObject(f.Name);
                child.transform.SetParent(go.transform);
                f.SetValue(panel, widget ? child.AddComponent(f.FieldType) : child);
                // Label finds a button's text with GetComponentInChildren, so each Button child
                // gets a Text grandchild; the Label object is created at the scene root and then
                // moved under the button.
                if (f.FieldType == typeof(Button))
                    new GameObject("Label").AddComponent<Text>().transform.SetParent(child.transform);
            }
            return panel;
        }

        private static EquipmentDetailsPanel DetailsPanel()
        {
            // Prefab leaves affixesPanel unset because its type is outside UnityEngine.UI, so it
            // is built here with three socket slots and three gem images; the sword's two sockets
            // and one gem then show as two slots and one gem.
            var panel = Prefab<EquipmentDetailsPanel>();
            panel.affixesPanel = new GameObject("Affixes").AddComponent<EquipmentAffixesPanel>();
            panel.affixesPanel.Slots = Enumerable.Range(0, 3).Select(i => new GameObject("Slot")).ToList();
            panel.affixesPanel.Gems = Enumerable.Range(0, 3).Select(i => new GameObject("Gem").AddComponent<Image>()).ToList();
            return panel;
        }

        // A row prefab: the row object is itself the button and holds the row panel.
        private static GameObject RowPrefab<T>() where T : Component
        {
            var go = new GameObject("Row");
            go.AddComponent<Button>();
            // The returned panel is dropped; the list panels clone this object, and the tests find
            // the rows later by component.
            Prefab<T>(go);
            return go;
        }

        /// <summary>
        /// activeSelf reads the object's own flag and ignores its parents, so a widget counts as
        /// shown even when it sits under a hidden bar.
        /// </summary>
        private static bool Shown(Component c) => c.gameObject.activeSelf;
        /// <summary>
        /// A hidden button yields null, so InlineData can use null to mean "no button" and compare
        /// the labels directly.
        /// </summary>
        private static string Label(Button b) => Shown(b) ? b.gameObject.GetComponentInChildren<Text>(true).text : null;

        /// <summary>
        /// Value defaults to 5, which is why a level-2 fire gem reads "+5 Fire Damage" and a
        /// level-2 ice gem "+5 Cold Damage".
        /// </summary>
        private static EquipmentAffix Gem(Types type, int level, int value = 5) =>
            new EquipmentAffix { Type = type, Level = level, Value = value };

        /// <summary>
        /// Every field here feeds an assertion: 1250 gold, 300 sell, 40 repair, level 3 and
        /// Strength 12 required, damage 3 to 7, a +12% damage affix, and one fire gem in two
        /// sockets. cardId and type let the selection tests tell swords apart by card id or by
        /// EquipmentType.
        /// </summary>
        private static GameCardEquipment Sword(string cardId = "card-1", int type = 1) => new GameCardEquipment
        {
            Name = "Long Sword", AssignedCardId = cardId, EquipmentCategory = XQConsts.EquipCategories.Weapon,
            EquipmentSubCategory = XQConsts.EquipSubCategories.Sword, EquipmentType = type,
            Rarity = XQConsts.EquipRarities.C_Rare, GoldCost = 1250, SellCost = 300, RepairCost = 40, MinHeroLevel = 3,
            RequiredStats = new StdStats { Str = 12 }, Effects = new EquipmentEffects { DamageMin = 3, DamageMax = 7 },
            Affixes = { new EquipmentAffix { Type = Types.dmg_pct, Value = 12 } },
            Suffixes = { Gem(Types.firedmgV_pct, 2) }, SuffixesSlots = 2,
        };

        /// <summary>
        /// A ring with no subcategory, rarity, requirements, effects, affixes or sockets, used to
        /// check that the panels hide whatever an item lacks.
        /// </summary>
        private static GameCardEquipment Ring(int type = 99) => new GameCardEquipment
        {
            Name = "Plain Ring", AssignedCardId = "ring", EquipmentCategory = XQConsts.EquipCategories.Ring, EquipmentType = type,
        };

        [Fact]
        public void DetailsShowEveryPartOfAnItemForSale()
        {
            var panel = DetailsPanel();
            panel.SetCurrentMode(Modes.MarketBuy);
            // The 4 passed here is the index the panel reports back in its click events; this test
            // checks only the display.
            panel.SetCurrentItem(Sword(), 4);

            Assert.Equal("Equipment details", panel.txtHeaderTitle.text);
            Assert.Equal("Long Sword", panel.txtItemName.text);
            // C_Rare shows as "Rare" with the sprite "rarity-C", the Weapon category with
            // EquipmentType 1 gives the icon "Weapon-1", and GoldCost 1250 is printed with a
            // thousands separator as "1,250".
            Assert.Equal("Rare", panel.txtRarity.text);
            Assert.Equal("rarity-C", panel.imgRarity.sprite.name);
            Assert.Equal("Weapon-1", panel.imgItemIcon.sprite.name);
            Assert.True(Shown(panel.imgItemIcon) && Shown(panel.imgRarity) && Shown(panel.imgItemIconHolder));
            Assert.False(Shown(panel.imgItemUnidentified));
            Assert.Equal("1,250", panel.txtGoldCost.text);
            Assert.Equal("Sword", panel.txtItemCategory.text);
            Assert.Equal("Damage: 3 - 7", panel.txtPrimaryAttribute.text);
            Assert.True(panel.pnlPrimaryAttribute.activeSelf);
            // The fresh hero is expected to meet neither requirement, so level and strength both
            // carry the unmet tag inside the "Requires:" wrapper, joined by ", ".
            Assert.Equal("<color=#8b846b>Requires: " + NotMet + "Level 3</color>, " + NotMet + "Strength 12</color></color>",
                panel.txtRequirements.text);
            // The attribute block lists the item's affixes and then its gems, one per line, inside
            // a single color tag.
            Assert.Equal("<color=#fcb31a>+12% Damage\n+5 Fire Damage</color>", panel.txtAttributes.text);
            // Sockets follow SuffixesSlots (2 of the 3 prefab slots) and gem images follow the
            // filled sockets (1 of 3); the gem sprite is named after its affix type.
            Assert.Equal(new[] { true, true, false }, panel.affixesPanel.Slots.Select(s => s.activeSelf));
            Assert.Equal(new[] { true, false, false }, panel.affixesPanel.Gems.Select(Shown));
            Assert.Equal("firedmgV_pct", panel.affixesPanel.Gems[0].sprite.name);
            // MarketBuy uses only the single button; the two-button row stays hidden.
            Assert.Equal("Purchase", Label(panel.btnSingle));
            Assert.Null(Label(panel.btnDoubleLeft));
            Assert.Null(Label(panel.btnDoubleRight));
        }

        /// <summary>
        /// A null price means the gold text and its icon are both hidden, and a null button means
        /// the single button is hidden. Repair shows RepairCost 40, Sell and Buy Back show SellCost
        /// 300, and the equipped modes show GoldCost 1,250. GamePickup shows neither a price nor a
        /// button, and both compare modes retitle the header "Currently equipped".
        /// </summary>
        [Theory]
        [InlineData(Modes.MarketRepair, "Equipment details", "40", "Repair")]
        [InlineData(Modes.MarketSell, "Equipment details", "300", "Sell")]
        [InlineData(Modes.MarketBuyBack, "Equipment details", "300", "Buy Back")]
        [InlineData(Modes.GamePickup, "Equipment details", null, null)]
        [InlineData(Modes.HeroManagementEquipped, "Equipment details", "1,250", "Unequip")]
        [InlineData(Modes.CompareEquipped, "Currently equipped", "1,250", "Close")]
        [InlineData(Modes.EquippedNoActions, "Currently equipped", "1,250", null)]
        public void DetailsHeaderPriceAndButtonFollowTheMode(Modes mode, string header, string price, string button)
        {
            var panel = DetailsPanel();
            panel.SetCurrentMode(mode);
            panel.SetCurrentItem(Sword(), 0);

            Assert.Equal(header, panel.txtHeaderTitle.text);
            Assert.Equal(price, Shown(panel.txtGoldCost) ? panel.txtGoldCost.text : null);
            Assert.Equal(price != null, Shown(panel.imgGoldIcon));
            Assert.Equal(button, Label(panel.btnSingle));
            // None of these modes uses the two-button row.
            Assert.False(Shown(panel.btnDoubleLeft) || Shown(panel.btnDoubleRight));
        }

        [Fact]
        public void DetailsMaskHideAndOmitWhatAnItemLacks()
        {
            var panel = DetailsPanel();
            var unidentified = Sword();
            // When the item is unidentified, the cost and every affix and gem value become "???"
            // and the unidentified overlay appears, while the affix wording stays.
            unidentified.IsUnidentified = true;
            panel.SetCurrentItem(unidentified, 0);
            Assert.Equal("???", panel.txtGoldCost.text);
            Assert.True(Shown(panel.imgItemUnidentified));
            Assert.Equal("<color=#fcb31a>+???% Damage\n+??? Fire Damage</color>", panel.txtAttributes.text);

            // No icon, no primary attribute, no requirements and no gem slots.
            panel.SetCurrentItem(Ring(), 0);
            Assert.False(Shown(panel.imgItemIcon) || Shown(panel.imgRarity) || Shown(panel.imgItemIconHolder));
            Assert.False(panel.pnlPrimaryAttribute.activeSelf || Shown(panel.txtPrimaryAttribute));
            Assert.False(Shown(panel.txtRequirements));
            Assert.False(panel.affixesPanel.gameObject.activeSelf);

            var starting = Sword();
            // With category A_Default in HeroManagementEquipped mode, the single button is hidden,
            // so no Unequip is offered.
            starting.EquipmentCategory = XQConsts.EquipCategories.A_Default;
            panel.SetCurrentMode(Modes.HeroManagementEquipped);
            panel.SetCurrentItem(starting, 0);
            Assert.False(Shown(panel.btnSingle));

            // A null item with index -1 clears the panel by hiding the title, name and stats bars.
            panel.SetCurrentItem(null, -1);
            Assert.False(panel.TitleBar.activeSelf || panel.NameBar.activeSelf || panel.StatsBar.activeSelf);
        }

        [Fact]
        public void DetailsInInventoryOfferEquipCompareOrTheReason()
        {
            var panel = DetailsPanel();
            panel.SetCurrentMode(Modes.HeroManagementInventory);
            // The fresh hero misses level 3 and Strength 12, so the reason panel appears with the
            // same text as the requirements line, and neither Equip nor Compare is offered.
            panel.SetCurrentItem(Sword(), 0);
            Assert.True(panel.equipRequirementsPanel.activeSelf);
            Assert.Equal(panel.txtRequirements.text, panel.txtEquipStatsRequirements.text);
            Assert.False(Shown(panel.btnDoubleRight) || Shown(panel.btnDoubleLeft));

            // Once the hero is at level 5, has two user strength points and wears a sword in the
            // weapon slot, the test expects the requirements to be met: the reason panel hides,
            // Equip sits on the right and Compare on the left.
            hero.CharLevel = 5;
            hero.Stats.UserStr = 2;
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Weapon, Sword("worn"));
            panel.SetCurrentItem(Sword(), 0);
            Assert.False(panel.equipRequirementsPanel.activeSelf);
            Assert.Equal("Equip", Label(panel.btnDoubleRight));
            Assert.Equal("Compare", Label(panel.btnDoubleLeft));

            var unidentified = Sword();
            unidentified.IsUnidentified = true;
            // An unidentified item is refused even though the hero now meets the requirements; its
            // reason text replaces the requirements list and Equip stays hidden.
            panel.SetCurrentItem(unidentified, 0);
            Assert.Equal("Unidentified items cannot be equipped", panel.txtEquipStatsRequirements.text);
            Assert.False(Shown(panel.btnDoubleRight));
        }

        [Fact]
        public void DetailsButtonsReportTheItemAndCompareWindowClosesFromItsButton()
        {
            var panel = DetailsPanel();
            var item = Sword();
            // Each click event passes back the item and the index 7 given here.
            panel.SetCurrentItem(item, 7);
            var clicks = new List<string>();
            panel.ButtonSingleClicked += (i, idx) => clicks.Add("single " + i.Name + " " + idx);
            panel.ButtonDoubleLeftClicked += (i, idx) => clicks.Add("left " + idx);
            panel.ButtonDoubleRightClicked += (i, idx) => clicks.Add("right " + idx);
            panel.BtnSingleClicked();
            panel.BtnDoubleLeftClicked();
            panel.BtnDoubleRightClicked();
            Assert.Equal(new[] { "single Long Sword 7", "left 7", "right 7" }, clicks);

            var window = new GameObject("Compare").AddComponent<EquipmentCompareWindow>();
            window.DetailsPanel = DetailsPanel();
            // Nothing runs Unity's lifecycle in these tests, so the private Start is invoked by
            // reflection to let the window set itself up before Show.
            typeof(EquipmentCompareWindow).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);
            window.Show();
            window.SetCurrentItem(Modes.CompareEquipped, item);
            Assert.Equal("Currently equipped", window.DetailsPanel.txtHeaderTitle.text);
            Assert.Equal("Close", Label(window.DetailsPanel.btnSingle));
            // In CompareEquipped mode, the Close button of the details panel closes the window
            // that holds it.
            window.DetailsPanel.BtnSingleClicked();
            Assert.False(window.IsOpen);
        }

        private static EquipmentListPanel ListPanel()
        {
            var list = Prefab<EquipmentListPanel>();
            // Rows are cloned from this template, whose root holds both the Button and the row
            // panel.
            list.ItemIconPrefab = RowPrefab<EquipmentListItemPanel>();
            return list;
        }

        /// <summary>
        /// Passing true includes inactive rows, so a row left over from an earlier SetItems would
        /// still be counted.
        /// </summary>
        private static List<EquipmentListItemPanel> Rows(EquipmentListPanel list) =>
            list.GridItems.GetComponentsInChildren<EquipmentListItemPanel>(true).ToList();

        /// <summary>
        /// Purchase rows show GoldCost and hide the cost of an unidentified item; Sell rows show
        /// SellCost 300 for both.
        /// </summary>
        [Theory]
        [InlineData(EquipmentListPanel.ItemsListTypes.MarketPurchase, "Equipment for sale", "1,250", null)]
        [InlineData(EquipmentListPanel.ItemsListTypes.MarketSell, "Inventory", "300", "300")]
        public void ListMakesOneRowPerItemWithTheCostOfItsType(EquipmentListPanel.ItemsListTypes type, string title,
            string cost, string unidentifiedCost)
        {
            var list = ListPanel();
            list.SetMode(type);
            // This one-ring list is replaced by the next call, and the count of 2 shows that its
            // row did not remain.
            list.SetItems(new List<GameCardEquipment> { Ring() });
            var unidentified = Sword();
            unidentified.IsUnidentified = true;
            list.SetItems(new List<GameCardEquipment> { Sword(), unidentified });

            Assert.Equal(title, list.txtTitle.text);
            var rows = Rows(list);
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { cost, unidentifiedCost }, rows.Select(r => Shown(r.txtGoldCost) ? r.txtGoldCost.text : null));
            Assert.Equal(new[] { false, true }, rows.Select(r => Shown(r.imgUnidentified)));
            Assert.Equal("Long Sword", rows[0].txtItemName.text);
            Assert.Equal("Damage: 3 - 7", rows[0].txtPrimaryAttributes.text);
            Assert.Equal("rarity-C", rows[0].imgRarity.sprite.name);
            Assert.Equal("Weapon-1", rows[0].imgItemIcon.sprite.name);
        }

        [Fact]
        public void ListSelectsExactlyOneRowAndReportsIt()
        {
            var list = ListPanel();
            var selected = new List<string>();
            list.OnItemSelected += (item, idx) => selected.Add((item == null ? "none" : item.AssignedCardId) + " " + idx);
            // On an empty list SelectFirstItem fails but still reports a null item with index -1,
            // which is the first entry in selected.
            Assert.False(list.SelectFirstItem());

            list.SetMode(EquipmentListPanel.ItemsListTypes.Inventory);
            list.SetItems(new List<GameCardEquipment> { Sword("a", 1), Sword("b", 2), Sword("c", 3) });
            var rows = Rows(list);
            // A row counts as selected only when its flag is set and its highlight image is shown;
            // "x--" means the first of three rows.
            string Selected() => string.Concat(rows.Select(r => r.IsSelected && Shown(r.imgSelected) ? "x" : "-"));

            Assert.True(list.SelectFirstItem());
            Assert.Equal("x--", Selected());
            Assert.True(list.SelectItemAtIndex(2));
            Assert.Equal("--x", Selected());
            // Index 3 is past the last row, so the call fails and raises no event.
            Assert.False(list.SelectItemAtIndex(3));
            // Sword("other", 2) shares no card id with the rows but has EquipmentType 2, and it
            // selects the second row ("b 1"); with type 9 nothing matches and no event is raised.
            Assert.True(list.TrySelectItem(Sword("other", 2)));
            Assert.Equal("-x-", Selected());
            Assert.False(list.TrySelectItem(Sword("other", 9)));
            // The string overload matches on AssignedCardId.
            Assert.True(list.TrySelectItem("c"));
            Assert.Equal("--x", Selected());
            // A missing id returns false yet falls back to the first row and reports "a 0", as the
            // next two asserts show.
            Assert.False(list.TrySelectItem("missing"));
            Assert.Equal("x--", Selected());
            Assert.Equal(0, list.GetSelectedIndex());

            // A click plays the row's click sound once and selects it like the code does.
            Button button = rows[1].GetComponent<Button>();
            // Prefab does not wire the row's onClick, so the test adds OnButtonClick itself.
            button.onClick.AddListener(rows[1].OnButtonClick);
            button.onClick.Invoke();
            Assert.Equal("-x-", Selected());
            Assert.Equal(1, rows[1].GetComponent<AudioSource>().playCount);
            // There is one entry per event, in order: the empty-list null, each successful
            // selection, the fallback to row 0, and the click on row 1; the failed index and type
            // lookups add nothing.
            Assert.Equal(new[] { "none -1", "a 0", "c 2", "b 1", "c 2", "a 0", "b 1" }, selected);
        }

        [Fact]
        public void GemsListShowsEachGemAndSelectsByClickFirstOrAffixId()
        {
            var list = Prefab<GemsListPanel>();
            list.ItemIconPrefab = RowPrefab<GemSelectableIconPanel>();
            var gems = new List<EquipmentAffix> { Gem(Types.firedmgV_pct, 2), Gem(Types.lifeV, 4) };
            var selected = new List<string>();
            list.OnItemSelected += (gem, idx) => selected.Add((gem == null ? "none" : gem.Type.ToString()) + " " + idx);
            list.SetItems(gems);

            var slots = list.GridItems.GetComponentsInChildren<GemSelectableIconPanel>(true);
            Assert.Equal("Available gems", list.txtTitle.text);
            // Each gem's icon sprite is named after its affix type, and its info text shows its
            // level.
            Assert.Equal(new[] { "firedmgV_pct", "lifeV" }, slots.Select(s => s.imgItemIcon.sprite.name));
            Assert.Equal(new[] { "2", "4" }, slots.Select(s => s.txtInfo.text));

            Assert.True(list.SelectFirstItem());
            // Selecting by affix id moves the highlight to the second gem. An unknown id then
            // reports a null gem with index -1, and a click on the first slot selects that slot
            // again.
            list.TrySelectByAffixId(gems[1].AffixId);
            Assert.Equal(new[] { false, true }, slots.Select(s => Shown(s.imgHolderSelected)));
            list.TrySelectByAffixId("missing");
            slots[0].OnButtonClick();
            Assert.Equal(new[] { true, false }, slots.Select(s => Shown(s.imgHolderSelected)));
            Assert.Equal(new[] { "firedmgV_pct 0", "lifeV 1", "none -1", "firedmgV_pct 0" }, selected);

            // A slot given no gem hides its icon and its info background.
            slots[0].SetCurrentItem(null, 0);
            Assert.False(Shown(slots[0].imgItemIcon) || slots[0].InfoBg.activeSelf);
        }

        /// <summary>
        /// The gem is a level-2 ice gem with the default value 5 and no EffectLength, which gives
        /// "+5 Cold Damage (0 secs)". Enchant shows only a gold cost, while Extract shows gold and
        /// arcanes. The ring holds no gems, so no warning appears.
        /// </summary>
        [Theory]
        [InlineData(GemDetailsPanel.GemDetailsModes.Enchant, "500", null, "Enchant")]
        [InlineData(GemDetailsPanel.GemDetailsModes.Extract, "200", "2", "Extract")]
        public void GemDetailsShowLevelGroupBonusAndTheCostsOfTheMode(GemDetailsPanel.GemDetailsModes mode, string gold,
            string arcanes, string button)
        {
            var panel = Prefab<GemDetailsPanel>();
            panel.SetCurrentMode(mode);
            panel.SetCurrentItem(Ring(), Gem(Types.icedmgV_pct, 2), 0);

            Assert.True(panel.pnlDetails.activeSelf);
            Assert.Equal("Level 2 - Elemental", panel.txtLevel.text);
            Assert.Equal("+5 Cold Damage (0 secs)", panel.txtEffect.text);
            Assert.Equal(gold, Shown(panel.txtGoldCost) && Shown(panel.imgGoldIcon) ? panel.txtGoldCost.text : null);
            Assert.Equal(arcanes, Shown(panel.txtArcaneCost) && Shown(panel.imgArcaneIcon) ? panel.txtArcaneCost.text : null);
            Assert.Equal(button, Label(panel.btnSingle));
            Assert.False(Shown(panel.txtInfuseWarning));
        }

        /// <summary>
        /// The sword already holds a fire gem. Enchanting another fire gem hits the same-type
        /// warning, and a poison gem hits the warning for the Elemental group. dmg_pct gets no
        /// warning, because the sword's dmg_pct is an affix and not a gem. Extract never warns, and
        /// the button is shown only when there is no warning.
        /// </summary>
        [Theory]
        [InlineData(GemDetailsPanel.GemDetailsModes.Enchant, Types.firedmgV_pct, "This equipment already has a gem of the same type")]
        [InlineData(GemDetailsPanel.GemDetailsModes.Enchant, Types.poisondmgV_pct, "This equipment already has a gem of the Elemental category")]
        [InlineData(GemDetailsPanel.GemDetailsModes.Enchant, Types.dmg_pct, null)]
        [InlineData(GemDetailsPanel.GemDetailsModes.Extract, Types.firedmgV_pct, null)]
        public void GemDetailsWarnOfASameTypeOrSameGroupGemWhenEnchanting(GemDetailsPanel.GemDetailsModes mode, Types type,
            string warning)
        {
            var panel = Prefab<GemDetailsPanel>();
            panel.SetCurrentMode(mode);
            panel.SetCurrentItem(Sword(), Gem(type, 1), 0);

            Assert.Equal(warning, Shown(panel.txtInfuseWarning) ? panel.txtInfuseWarning.text : null);
            Assert.Equal(warning == null, Shown(panel.btnSingle));
        }

        [Theory]
        [InlineData(GemDetailsPanel.GemDetailsModes.Enchant, "Select a gem and an equipment with an empty socket to enchant.")]
        [InlineData(GemDetailsPanel.GemDetailsModes.Extract, "Select an equipment with socketed gems to be extracted.")]
        public void GemDetailsHintWhenNothingIsSelected(GemDetailsPanel.GemDetailsModes mode, string hint)
        {
            var panel = Prefab<GemDetailsPanel>();
            panel.SetCurrentMode(mode);
            // A null gem with index -1 replaces the details with the hint for the current mode.
            panel.SetCurrentItem(Sword(), null, -1);

            Assert.False(panel.pnlDetails.activeSelf);
            Assert.True(panel.pnlNothingSelected.activeSelf);
            Assert.Equal(hint, panel.txtInfoNoSelection.text);
        }

        [Fact]
        public void RequirementsMarkTheHerosOwnAttributesAndListOnlyWhatIsAsked()
        {
            var ring = Ring();
            ring.Affixes.Add(new EquipmentAffix { Type = Types.strengthV, Value = 5 });
            // Equipping the ring gives the hero 5 Strength from gear, which the requirement check
            // must leave out.
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Ring, ring);

            // 10 own Str: the ring's +5 does not count, as for IsEquipmentEquippable.
            Assert.Equal(NotMet + "Strength 12</color>, " + Met + "Dexterity 10</color>, " + NotMet + "Intelligence 20</color>",
                CardsHelper.GetStatsString(hero, new StdStats { Str = 12, Dex = 10, Int = 20 }));
            // With no requirements the result is an empty string, with no separators.
            Assert.Equal("", CardsHelper.GetStatsString(hero, new StdStats()));
        }

        /// <summary>
        /// AxeTH maps to "Two-handed Axe", A_Default is named and slotted as a weapon, and a
        /// category without a subcategory uses its own name and slot.
        /// </summary>
        [Theory]
        [InlineData(XQConsts.EquipCategories.Weapon, XQConsts.EquipSubCategories.AxeTH, "Two-handed Axe", XQConsts.EquipSlots.Weapon)]
        [InlineData(XQConsts.EquipCategories.A_Default, XQConsts.EquipSubCategories.None, "Weapon", XQConsts.EquipSlots.Weapon)]
        [InlineData(XQConsts.EquipCategories.Amulet, XQConsts.EquipSubCategories.None, "Amulet", XQConsts.EquipSlots.Amulet)]
        public void CategoryNamesAndSlots(XQConsts.EquipCategories category, XQConsts.EquipSubCategories kind, string name,
            XQConsts.EquipSlots slot)
        {
            var item = new GameCardEquipment { EquipmentCategory = category, EquipmentSubCategory = kind };
            Assert.Equal(name, CardsHelper.GetEquipmentCategoryName(item));
            Assert.Equal(slot, LevelHelper.GetEquipmentSlot(item));
        }
    }
}
