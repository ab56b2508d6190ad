/*
 * Shows a hero's name, level, XP, the four core stats, derived combat values and a detail list,
 * and lets the player spend unspent stat points. SetCurrentCharacter must be called first. It
 * stores the hero, resets EditStats to an empty tally and notes whether points were available,
 * then LoadCharStats fills every field and rebuilds the detail grids. Each increase spends one
 * point and raises both the EditStats tally and the hero's user stat. Cancel subtracts the tally
 * back out and refunds the points. Exceptions are caught and logged rather than thrown.
 */
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class CharStatsPanel : BaseUI
  {
    public Text txtCharName;
    public Text txtCharLevel;
    public Text txtCharXp;

    public Text txtStatsStr;
    public Text txtStatsDex;
    public Text txtStatsInt;
    public Text txtStatsCon;

    public GameObject pnlStatsPoints;
    public Text txtStatsPoints;

    public Button btnIncreaseStatsStr;
    public Button btnIncreaseStatsDex;
    public Button btnIncreaseStatsInt;
    public Button btnIncreaseStatsCon;

    public Button btnStatsCancel;
    public Button btnStatsRespec;

    public Button btnEditCharName;

    public Button btnStatsDetails;

    public Text txtCharHp;
    public Text txtCharMp;

    public Text txtCharAttack;
    public Text txtCharDefense;

    public ConfirmDialog dlgConfirmRespec;

    public delegate void HeroEquipmentUpdatedDelegate();
    /// <summary>
    /// Raised after a stat cancel, and only when the hero's equipment check returns true.
    /// </summary>
    public event HeroEquipmentUpdatedDelegate HeroEquipmentUpdated;

    private Hero currentHero;

    /// <summary>
    /// Set once in SetCurrentCharacter and not refreshed by IncreaseStats, so the points panel
    /// keeps its visibility until the hero is set again.
    /// </summary>
    private bool hasPointsAvailable = false;

    private void Awake()
    {
      InitUI();
    }

    private bool isStatsDetailsVisible = false;

    /// <summary>
    /// The detail panel starts hidden; ButtonStatsDetailsClicked toggles it from this state.
    /// </summary>
    private void InitUI()
    {
      try
      {
        isStatsDetailsVisible = false;
        SetActive(pnlStatsDetails, isStatsDetailsVisible);
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }

    public void SetCurrentCharacter(Hero hero)
    {
      this.currentHero = hero;
      // A fresh tally means Cancel only undoes points spent after this call.
      currentHero.EditStats = new StdStats();
            
      this.hasPointsAvailable = hero.AvailableStatsPoints > 0;

      LoadCharStats();
    }

    public void UpdateHeroName(string newCharName)
    {
      try
      {
        txtCharName.text = newCharName;
      }
      catch (System.Exception e)
      {
        LogHelper.LogDebug("Error: " + e);
      }
    }

    public void LoadCharStats()
    {
      try
      {
        // With no hero set, every field keeps whatever it showed before.
        if (currentHero != null)
        {
          txtCharName.text = currentHero.Name;
          txtCharLevel.text = "" + currentHero.CharLevel;
          if (currentHero != null)
          {
            txtCharXp.text = "" + currentHero.CurrentXP + "/" + currentHero.NextLevelRequiredXP;
          }
          else
            txtCharXp.gameObject.SetActive(false);

          pnlStatsPoints.SetActive(this.hasPointsAvailable);
          txtStatsPoints.text = currentHero.AvailableStatsPoints.ToString();

          // The increase buttons follow the live point count, unlike the points panel above.
          if (currentHero.AvailableStatsPoints <= 0)
          {
            btnIncreaseStatsStr.gameObject.SetActive(false);
            btnIncreaseStatsDex.gameObject.SetActive(false);
            btnIncreaseStatsInt.gameObject.SetActive(false);
            btnIncreaseStatsCon.gameObject.SetActive(false);
          }
          else
          {
            btnIncreaseStatsStr.gameObject.SetActive(true);
            btnIncreaseStatsDex.gameObject.SetActive(true);
            btnIncreaseStatsInt.gameObject.SetActive(true);
            btnIncreaseStatsCon.gameObject.SetActive(true);
          }

          // Cancel appears only once something has been spent this session; for example, one STR
          // click makes EditStats.Str 1 and shows it.
          if (currentHero.EditStats.Str > 0 || currentHero.EditStats.Int > 0 || currentHero.EditStats.Dex > 0 || currentHero.EditStats.Con > 0)
            btnStatsCancel.gameObject.SetActive(true);
          else
            btnStatsCancel.gameObject.SetActive(false);

          // The respec button is always hidden on refresh.
          btnStatsRespec.gameObject.SetActive(false);

          StdStats stats = currentHero.GetCurrentStats();
          SetStatsText(txtStatsStr, stats.Str, stats.IsStrIncreased);
          SetStatsText(txtStatsDex, stats.Dex, stats.IsDexIncreased);
          SetStatsText(txtStatsInt, stats.Int, stats.IsIntIncreased);
          SetStatsText(txtStatsCon, stats.Con, stats.IsConIncreased);

          txtCharHp.text = currentHero.GetMaxHealthPoints().ToString();
          txtCharMp.text = currentHero.GetMaxMagicPoints().ToString();
                
          txtCharAttack.text = currentHero.GetCurrentDamagePerSecond(false).ToString("0.0");
          txtCharDefense.text = currentHero.GetCurrentArmor().ToString();

          // The detail grids are rebuilt on every refresh, so they track each point spent.
          LoadStatsDetails();
        }
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }

    private void LoadStatsDetails()
    {
      try
      {
        // Existing rows are destroyed first so repeated refreshes do not stack duplicate lines.
        UIHelper.DestroyChildren(gridStatsDetails.transform);
        UIHelper.DestroyChildren(gridInfoDetails.transform);

        int[] defaultDamage = currentHero.GetCurrentDamage(false);
        AddStats("Damage: " + defaultDamage[0] + " - " + defaultDamage[1]);

        bool isFireDamage = false;
        bool isIceDamage = false;
        bool isLightningDamage = false;
        bool isPoisonDamage = false;
        int elemDmg = currentHero.GetElementalDamage(out isFireDamage, out isIceDamage, out isLightningDamage, out isPoisonDamage);
        AddStats("Elemental damage: " + elemDmg);

        string dps = currentHero.GetCurrentDamagePerSecond(false).ToString("0.0");
        AddStats("Damage per second: " + dps);

        // The empty row acts as a visual gap between the damage and defence groups.
        AddStats("");
        int armor = currentHero.GetCurrentArmor();
        AddStats("Armor: " + armor);

        // The reduction is a fraction scaled to a percent, so 0.25 shows as "25%".
        float reduction = currentHero.GetCurrentDamageReduction() * 100;
        AddStats("Damage reduction: " + reduction.ToString("0") + "%");

        AddStats("HP: " + currentHero.GetMaxHealthPoints());
        AddStats("MP: " + currentHero.GetMaxMagicPoints());

        AddStats("HP Regen: " + currentHero.GetRegenHpPerSecond().ToString("0.0") + "/sec");
        AddStats("MP Regen: " + currentHero.GetRegenMpPerSecond().ToString("0.0") + "/sec");

        AddStats("Block Chances: " + currentHero.GetBlockPct() + "%");
        AddStats("Dodge Chances: " + currentHero.GetDodgePct() + "%");
        AddStats("Critical Hit: " + currentHero.GetCriticalPct() + "%");
        AddStats("Missed Hit: " + currentHero.GetMissPct() + "%");

        AddStats("Movement Speed: " + (currentHero.GetMoveSpeedFactor() * 100).ToString("0") + "%");
        AddStats("Attack Speed: " + (currentHero.GetAttackSpeedFactor() * 100).ToString("0") + "%");
        AddStats("Life Leech: " + (currentHero.GetLifeLeechFactor() * 100).ToString("0") + "%");
        AddStats("Magic Leech: " + (currentHero.GetManaLeechFactor() * 100).ToString("0") + "%");
        AddStats("Gold Found: " + (currentHero.GetCurrentGoldFactor() * 100).ToString("0") + "%");
        // Luck is added to 1 before scaling, so a factor of 0 shows 100% and 0.2 shows 120%.
        AddStats("Drop Luck: " + ((1 + currentHero.GetCurrentLuckFactor()) * 100).ToString("0") + "%");
                
        StdStats stats = currentHero.GetCurrentStats();

        // Each info line multiplies the current stat by a per-point constant on Hero; the factor
        // values are scaled by 100 to read as percents.
        float strAddDmg = stats.Str * Hero.DamageFactorPerStr * 100;
        AddInfo("STRENGTH adds +" + strAddDmg.ToString("0") + "% damage");

        float dexAddCrit = stats.Dex * Hero.CriticalPctPerDex;
        AddInfo("DEXTERITY adds +" + dexAddCrit.ToString("0.0") + "% critical hit chances");

        float dexAddDodge = stats.Dex * Hero.DodgePctPerDex;
        AddInfo("DEXTERITY adds +" + dexAddCrit.ToString("0.0") + "% dodge chances");

        float dexAddAtkSpeed = stats.Dex * Hero.AttackSpeedFactorPerDex * 100;
        AddInfo("DEXTERITY adds +" + dexAddAtkSpeed.ToString("0") + "% attack speed");

        int intAddMp = stats.Int * Hero.MagicPointsPerInt;
        AddInfo("INTELLIGENCE adds +" + intAddMp.ToString("0") + " MP");

        float intAddMpRegen = stats.Int * Hero.MpRegenPerInt;
        AddInfo("INTELLIGENCE adds +" + intAddMpRegen.ToString("0.0") + " MP/sec regen");

        int conAddHp = stats.Con * Hero.HealthPointsPerCon;
        AddInfo("CONSTITUTION adds +" + conAddHp.ToString("0") + " HP");
      }
      catch (System.Exception e)
      {
        LogHelper.LogDebug("ERROR:" + e);
      }
    }

    public GameObject pnlStatsDetails;
    public GameObject gridStatsDetails;
    public GameObject gridInfoDetails;
    public GameObject statsDetailsTextPrefab;
    public GameObject statsInfoTextPrefab;

    /// <summary>
    /// Each call instantiates one prefab row under the grid; the prefab must carry a Text component
    /// or GetComponent returns null and the assignment throws.
    /// </summary>
    private void AddStats(string text)
    {
      Text newTxt = Instantiate(statsDetailsTextPrefab, gridStatsDetails.transform).GetComponent<Text>();
      newTxt.text = text;
    }

    /// <summary>
    /// Same as AddStats but for the info grid and its own prefab.
    /// </summary>
    private void AddInfo(string text)
    {
      Text newTxt = Instantiate(statsInfoTextPrefab, gridInfoDetails.transform).GetComponent<Text>();
      newTxt.text = text;
    }

    /// <summary>
    /// Increased stats are drawn in a blue tone and others in an orange tone.
    /// </summary>
    private void SetStatsText(Text txt, int value, bool isIncreased)
    {
      txt.text = value.ToString();
      if (isIncreased)
        txt.color = new Color(0.45f, 0.4f, 1f);
      else
        txt.color = new Color(0.95f, 0.5f, 0.12f);
    }

    public void ButtonIncreaseSTRClicked()
    {
      IncreaseStats(true, false, false, false);
    }

    public void ButtonIncreaseINTClicked()
    {
      IncreaseStats(false, true, false, false);
    }

    public void ButtonIncreaseDEXClicked()
    {
      IncreaseStats(false, false, true, false);
    }

    public void ButtonIncreaseCONClicked()
    {
      IncreaseStats(false, false, false, true);
    }

    /// <summary>
    /// Each button passes one true flag; one call spends a single point, and it does nothing when
    /// no points remain.
    /// </summary>
    private void IncreaseStats(bool incSTR, bool incINT, bool incDEX, bool incCON)
    {
      try
      {
        Hero theHero = currentHero;
        if (theHero.AvailableStatsPoints > 0)
        {
          if (incSTR)
          {
            // Both counters move together so Cancel can subtract the tally from the user stat
            // without touching earlier allocations.
            theHero.EditStats.Str++;
            theHero.Stats.UserStr++;
          }
          if (incINT)
          {
            theHero.EditStats.Int++;
            theHero.Stats.UserInt++;
          }
          if (incDEX)
          {
            theHero.EditStats.Dex++;
            theHero.Stats.UserDex++;
          }
          if (incCON)
          {
            theHero.EditStats.Con++;
            theHero.Stats.UserCon++;
          }
          theHero.AvailableStatsPoints--;

          // The refresh also re-evaluates the buttons, hiding the increases once the last point is
          // spent.
          LoadCharStats();
        }
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }

    /// <summary>
    /// Rolls back every point spent since the tally was last reset and refreshes the view.
    /// </summary>
    public void ButtonCancelStatsClicked()
    {
      try
      {
        Hero theHero = currentHero;
        theHero.Stats.UserStr -= theHero.EditStats.Str;
        theHero.Stats.UserInt -= theHero.EditStats.Int;
        theHero.Stats.UserDex -= theHero.EditStats.Dex;
        theHero.Stats.UserCon -= theHero.EditStats.Con;
        // The refund is the sum of the tally; for example, 2 STR plus 1 CON returns 3 points.
        theHero.AvailableStatsPoints += theHero.EditStats.Str + theHero.EditStats.Int + theHero.EditStats.Dex + theHero.EditStats.Con;

        // Clearing the tally keeps a second Cancel from subtracting the same points again.
        theHero.EditStats = new StdStats();
        LoadCharStats();

        // The equipment check runs after the stats drop; the event fires only when it returns true
        // and something has subscribed.
        if (theHero.CheckHeroesEquipment() && HeroEquipmentUpdated != null)
          HeroEquipmentUpdated();
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }

    /// <summary>
    /// Open means the dialog is assigned, reports IsOpen, and is active in the hierarchy.
    /// </summary>
    public bool IsDialogOpen()
    {
      return dlgConfirmRespec != null && dlgConfirmRespec.IsOpen && dlgConfirmRespec.gameObject.activeInHierarchy;
    }

    public void ButtonRespecStatsClicked()
    {
      try
      {
        dlgConfirmRespec.Show();
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }

    public void ButtonStatsDetailsClicked()
    {
      try
      {
        isStatsDetailsVisible = !isStatsDetailsVisible;
        SetActive(pnlStatsDetails, isStatsDetailsVisible);
      }
      catch (System.Exception e)
      {
        LogHelper.LogException(e);
      }
    }
  }
}
