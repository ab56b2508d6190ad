/*
 * Holds the game's fixed catalogue of quests, speakers and locations, and derives quest rewards
 * from it. GetQuestInfo builds a new QuestInfo for a quest id from a hard-coded switch and gives
 * each task a running Id. It then runs a second pass over all dialogue lines: each speaker key is
 * resolved through GetCharsNames, and the CHS0 token in the text is replaced with the current
 * hero's name. GetLocations, GetActInfo, GetFirstQuestIdByAct and GetBaseLocationByAct tie quest
 * ids and location ids to acts, and each of these lookups rebuilds its dictionary on every call.
 * The reward methods turn a quest's area into a level through LevelHelper, measure that level's XP
 * span on a temporary Hero, and return XP, gold and mithril amounts. Many methods read shared game
 * state from XQContext (hero, active act and quest, save slot, purchases).
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Every member is static and nothing is cached between calls. Each lookup rebuilds its quest,
    /// speaker or location data from scratch, so callers receive new objects and can change them
    /// without affecting later calls. The cost is that a single-item lookup such as
    /// GetLocationNameById constructs the whole location table each time. The only outside state
    /// consulted is XQContext, plus the helper classes called by the reward methods and the
    /// mercenary methods.
    /// </summary>
    public class QuestsHelper
    {
        /// <summary>
        /// Empty constructor. All behaviour lives in static methods, so an instance adds nothing.
        /// </summary>
        public QuestsHelper()
        {
        }

        /// <summary>
        /// Builds the full definition of one quest from its id. The switch sets act, numbering,
        /// location, type, title and an ordered task list with dialogue. A second pass then
        /// resolves every speaker key into a display name and substitutes the hero's name for the
        /// CHS0 token. New QuestInfo, task and line objects are created on every call. An id that
        /// matches no case returns a QuestInfo carrying only that Id and no tasks, and no error is
        /// raised. GetEnabledMercenaryQuests calls this for each mercenary quest it returns.
        /// </summary>
        public static QuestInfo GetQuestInfo(string questId)
        {
            // One variable is reused for every task. Each block assigns a brand-new QuestTaskInfo
            // before configuring it and adding it to inf.Tasks, so the list holds distinct objects
            // even though the variable is overwritten. A block that skipped the new assignment
            // would change and re-add the previous task object.
            QuestTaskInfo task = null;
            QuestInfo inf = new QuestInfo();
            // Task counter for this call, starting at zero. Every task takes id++ as it is
            // created, so Ids run 0, 1, 2 in block order and each equals the task's index in
            // inf.Tasks. In Q0_01P that gives Start 0, TalkWithDad 1, PickupWeapon 2, FindWood 3
            // and ReturnHome 4. Inserting or removing a block renumbers every later task in that
            // quest, which matters to any code that keeps task Ids.
            int id = 0;
            // Set before the switch, so the returned object carries the requested id even when no
            // case matches.
            inf.Id = questId;
            // Matching is an exact, case-sensitive comparison on the id string. Ids here follow
            // the pattern Q, act digit, underscore, two-digit number, type letter. The type letter
            // always agrees with the QuestType the case sets: P Primary, S Side, F Fight, H
            // HorseRiding, M Mercenary. Duplicate case labels would not compile, so each id is
            // defined exactly once.
            switch (questId)
            {
                // The only quest of act 0. GetFirstQuestIdByAct(0) returns it, and GetActInfo
                // lists it as act 0's only primary quest. It sets no NextQuestId, so no quest in
                // this table follows it. Every task is at A0BASE, which is also its LocationId, so
                // all reward lookups for it use that single area.
                case "Q0_01P":
                    {
                        // In this table ActNumber always equals the digit after Q in the id.
                        // GetActInfo lists each act's ids separately by hand, so moving a quest to
                        // another act means changing both places.
                        inf.ActNumber = 0;
                        // QuestNumber restarts at 1 in each act and matches the two-digit number
                        // inside the id; it orders quests within an act but does not identify them
                        // on its own.
                        inf.QuestNumber = 1;
                        // QuestSequence is one running order across all acts: the cases of this
                        // switch carry 1 through 41 without gaps, in the order they appear.
                        // GetEnabledMercenaryQuests compares the current primary quest's
                        // QuestSequence with each mercenary quest's MinQuestSeq. Renumbering a
                        // quest here therefore moves the point at which mercenary quests become
                        // available.
                        inf.QuestSequence = 1;
                        // The quest-level LocationId is what GetQuestReward, GetHorseQuestReward
                        // and GetActReward pass to LevelHelper.GetRewardAreaLevel, so it sets the
                        // level used for XP and gold. Each task carries its own TaskLocationId for
                        // where that step happens. Every id used must be a key in GetLocations,
                        // otherwise GetLocationNameById logs an error and shows the id between
                        // asterisks.
                        inf.LocationId = "A0BASE";
                        // QuestType selects the reward parameters in GetQuestReward. Primary and
                        // Fight each have their own XP share and gold settings; every other type
                        // uses the defaults there.
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.QuestTitle = "Tutorial";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // The first task is coded Start and flagged IsStartTask. Unlike the later
                        // tasks it has no TaskDescription, only dialogue. Thirty-nine of the
                        // forty-one quests here open with a task of this shape; Q3_02P and Q3_03P
                        // open differently.
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A0BASE";
                        task.IsStartTask = true;
                        // Dialogue lines keep the order they are added in. CharId holds a speaker
                        // key such as CH01 or CHS0, not a display name. The pass after the switch
                        // looks the key up in GetCharsNames to fill CharName, and GetCharName
                        // later returns the hero's current name for CHS0 lines.
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH01", LineText = "Here you are! Have you finished playing around?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Mom! I'm hungry! Is food ready yet?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH01", LineText = "Not yet, we need wood for the fire. Go talk to your dad and bring me some please." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Uff.. OK, I'll come back soon!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "TalkWithDad";
                        task.TaskLocationId = "A0BASE";
                        task.TaskDescription = "Talk with your dad";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = "Hey kid, you'll find some wood in the forest. But be careful, you never know what you could find. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = "Take that club on the table, it might help if you find any danger." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = "Please go now, I have to finish my work." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "OK dad, I'll go now!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "PickupWeapon";
                        task.TaskLocationId = "A0BASE";
                        task.TaskDescription = "Pickup your weapon";
                        // A task may consist of just a code, a location and a description. Its
                        // Lines list receives nothing, so the dialogue pass after the switch has
                        // nothing to visit for it.
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindWood";
                        task.TaskLocationId = "A0BASE";
                        // The {0} is a composite-format slot. Passing this text and the task's
                        // ValueQuantity of 5 to FormatString gives "Find 5 pieces of wood". If
                        // formatting throws, FormatString returns the text unchanged.
                        task.TaskDescription = "Find {0} pieces of wood";
                        // A Counter task pairs ValueQuantity with ValueItemType, here 5 items of
                        // the QuestWoodLog card type. The counters in this table use targets of 2,
                        // 4, 5 or 10. Two of them (FreeMembers and Findparents) set
                        // ItemCardTypes.None as the item type.
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 5;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestWoodLog;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReturnHome";
                        task.TaskLocationId = "A0BASE";
                        task.TaskDescription = "Return to your home";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = "Please, leave my family alone! I've told you, I'm not the one you are looking for!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH03", LineText = "Shut up! You know what I'm looking for! Give me their location immediately or face the consequences!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = "Run, kid! Run into the woods and save yourself!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Father! What's happening here! Who are these men!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH03", LineText = "I had enough! See what happens to the fools who fights The Phoenix!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Mother!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = "I will take care of this! Run, NOW!" });
                        // IsFinal marks the quest's last task. In every case of this switch it is
                        // set on the final block only, so it always sits on the last element of
                        // inf.Tasks. A task added after this block without moving the flag would
                        // leave IsFinal on a task that is no longer last.
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // First quest of act 1: GetFirstQuestIdByAct(1) returns this id, and GetActInfo
                // lists it first among act 1's primary quests. Following NextQuestId from here
                // visits Q1_03P, Q1_05P, Q1_07P and then the horse quest Q1_08H, which sets none.
                // Act 1's side, fight and mercenary quests are not part of that chain.
                case "Q1_01P":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 1;
                        inf.QuestSequence = 2;
                        // LocationId is the cave A1O1P1, where the later tasks happen, not A1BASE
                        // where the Start task sits. Rewards for this quest are therefore looked
                        // up for the cave area.
                        inf.LocationId = "A1O1P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q1_03P";
                        inf.QuestTitle = "The Baron's offer";

                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Who would have thought we'd be back to scavenging food again. It's like we're back to being kids!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "We're here for good reason. The Baron is offering a hefty reward for clearing these forests." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Fair enough. Let's start with the spider cave. Good warm up. Unless you can't hack it?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Please. Let's go kill some monsters." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "All right, all right. Let's go then!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // Task locations move along the quest's route: base A1BASE, then the open
                        // area A1O1, then the cave A1O1P1. The first two tasks are outside the
                        // quest's LocationId, which the per-task TaskLocationId allows.
                        task.TaskCode = "EnterTheForest";
                        task.TaskLocationId = "A1BASE";
                        task.TaskDescription = "Enter the Flewort Forest";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindCave";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Find the entrance to the cave";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExploreCave";
                        task.TaskLocationId = "A1O1P1";
                        task.TaskDescription = "Explore the cave";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillSpider";
                        task.TaskLocationId = "A1O1P1";
                        // TaskSpecial takes a value from XQConsts.TaskSpecials. TeleportDisabled
                        // is set here on the boss task only. The same setting recurs on the boss
                        // tasks of later primary quests and on the timed escape in Q3_03P.
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Kill the giant spider";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "What is that!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I don't wanna know, but let's kill it!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Yeah! Just let me warm up first!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExitCave";
                        task.TaskLocationId = "A1O1P1";
                        task.TaskDescription = "Exit the cave";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "What caused all these creatures? I tell you, I got a bad feeling about all this. Not a normal infestation." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "You're right. Look at this, weird markings on the floor. Stains of a fire..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Hmmm, true, but we still have work to do. Let's get back to camp and re group. A nice drink would be good!" });
                        // The quest ends on ExitCave, its sixth task with Id 5, which carries both
                        // the closing dialogue and IsFinal.
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // A side quest of act 1, listed in GetActInfo's SideQuestIds. Side quests set no
                // NextQuestId. For rewards, Side falls to GetQuestReward's defaults: half a level
                // of XP, base gold 500 with factor 1.2, and 1 mithril. At area level 3 that is 1.2
                // × 500 × 2, about 1200 gold before the cast truncates.
                case "Q1_02S":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 2;
                        inf.QuestSequence = 3;
                        inf.LocationId = "A1O1S1";
                        inf.QuestType = XQConsts.QuestTypes.Side;
                        inf.QuestTitle = "A dangerous basement";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // The Start task sits in the open area A1O1, not in a base, while the
                        // combat happens in the sub-area A1O1S1 named by the quest's LocationId.
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1O1";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH05", LineText = "Please help me! You look like capable folks. My basement is being ravaged by damn creatures." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Ma'am we'd be glad to help." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Yeah, for a couple of coins." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH05", LineText = "Right, of course. There will be coin in it for you, just kill the vile things!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillCreatures";
                        task.TaskLocationId = "A1O1S1";
                        task.TaskDescription = "Kill the vile creatures";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Exit";
                        task.TaskLocationId = "A1O1S1";
                        task.TaskDescription = "Exit the basement";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // Side quests here end with a closing task back where their Start task was
                        // (A1O1 for this one). That task carries the reward dialogue and the
                        // IsFinal flag, and its description reads Collect the reward.
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Collect the reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH05", LineText = "Thank you so much! I don't know what is going on in these lands! Here's your reward." });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // QuestNumber is not unique within an act. This side quest and the primary Q1_03P
                // both have QuestNumber 3, while their QuestSequence values (4 and 5) differ. The
                // id string and QuestSequence are the values that single out one quest.
                case "Q1_03S":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 3;
                        inf.QuestSequence = 4;
                        inf.LocationId = "A1O1S2";
                        inf.QuestType = XQConsts.QuestTypes.Side;
                        inf.QuestTitle = "A family in peril";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1O1";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH06", LineText = "Thanks god you are here! I don't know where they came from, they're in there!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Let me guess, more undead?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Let's calm down here, what seems to be the problem?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH06", LineText = "Yes! Yes! They are all over, please help me and my family!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ClearHouse";
                        task.TaskLocationId = "A1O1S2";
                        task.TaskDescription = "Clear the house ";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Exit";
                        task.TaskLocationId = "A1O1S2";
                        task.TaskDescription = "Exit the house";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Collect the reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH06", LineText = "Thank you! Thank you! You saved my family! Please take this gift as a token of my appreciation." });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Second link of act 1's primary chain: reached from Q1_01P, pointing on to
                // Q1_05P. It has twelve tasks with Ids 0 to 11. The route goes from the base to
                // the open area A1O2, into the dungeon A1O2P1_0, back to A1O2, and on to the
                // graveyard A1O2P1, which is the quest's LocationId.
                case "Q1_03P":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 3;
                        inf.QuestSequence = 5;
                        inf.LocationId = "A1O2P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q1_05P";
                        inf.QuestTitle = "The Necro Bomb";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Okay so for the next bit the Baron gave us some... unusual instructions." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "We've dealt with weird before. Go on." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Like those female vampires who were really into..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Cenon, focus..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Haha, fair enough. So we've have to find a Necro Bomb. Alchemist made, hero tested." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I'm guessing it kills the undead?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Well well, check the brain on you! We get the chemical baby into the center of the graveyard and the resulting blast will clear them out." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "BOOOOM... actually... you will carry it, OK? The idea gives me the nerves." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Naturally. Come on Cenon the Brave, let's get to work." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterForest2";
                        task.TaskLocationId = "A1BASE";
                        task.TaskDescription = "Enter the Shadow Woods";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindDungeon";
                        task.TaskLocationId = "A1O2";
                        task.TaskDescription = "Enter the Forsaken Dungeon";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExploreDungeon";
                        // Suffixed ids such as A1O2P1_0 are separate keys in GetLocations,
                        // distinct from A1O2P1, with their own names and their own level values
                        // there. A task placed at one does not match the other.
                        task.TaskLocationId = "A1O2P1_0";
                        task.TaskDescription = "Explore the dungeon";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KIllGhost";
                        task.TaskLocationId = "A1O2P1_0";
                        task.TaskDescription = "Defeat the Skeleton King";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "PickupBomb";
                        task.TaskLocationId = "A1O2P1_0";
                        task.TaskDescription = "Collect the Necro Bomb";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExitDungeon";
                        task.TaskLocationId = "A1O2P1_0";
                        task.TaskDescription = "Exit the dungeon";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindGraveyard";
                        task.TaskLocationId = "A1O2";
                        task.TaskDescription = "Locate the entrance to the graveyard";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindPlaceBomb";
                        task.TaskLocationId = "A1O2P1";
                        task.TaskDescription = "Find a good place for the bomb";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // The guardian fight (Id 9) has teleport disabled and carries the dialogue
                        // leading into the fight. It is listed before PlaceBomb (Id 10), so in the
                        // task list the fight comes before the bomb is placed.
                        task.TaskCode = "KillGuardian";
                        task.TaskLocationId = "A1O2P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Kill the guardian";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "All right, this seems the center of the graveyard!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Yeah, makes a nice place for our gift.." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "OK! You distract them, I will take them from the back!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Nice try, but I don't think so, get your gear ready!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "PlaceBomb";
                        task.TaskLocationId = "A1O2P1";
                        task.TaskDescription = "Place the necro bomb";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExitGrave";
                        task.TaskLocationId = "A1O2P1";
                        task.TaskDescription = "Leave the graveyard";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Look! Here they come!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "I really hope this is gonna work..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "KABOOOM! I love fireworks!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Yeah, but let's get out of here now." });
                        // The closing task ExitGrave, Id 11, holds the final dialogue and IsFinal.
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Side quest whose Start and closing tasks are in the graveyard A1O2P1 rather than
                // a base, with the work in the tombs A1O2S1, the quest's LocationId. Its Start
                // dialogue alternates CH07, CHS0 and CHS1 lines, each resolved by key in the pass
                // after the switch.
                case "Q1_04S":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 4;
                        inf.QuestSequence = 6;
                        inf.LocationId = "A1O2S1";
                        inf.QuestType = XQConsts.QuestTypes.Side;
                        inf.QuestTitle = "The lost tomb";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1O2P1";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = "Rharrgh Rhahhhrr." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "What are you doing? KILL IT!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "It's fine, I can speak Zombie." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "What!?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Just wait, now sir, what is the problem?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = "GRAhhhhh raghh rah rahhhgha." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "I see, I can find her, but what's in it for us?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = "Grah rahh argh?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Perfect! We'll find your lost friend, and in return we can take the loot in your tomb." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "What in the seven hells, how did you do that?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "I'm a man of many gifts, come on, let's get to it!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindZombie";
                        task.TaskLocationId = "A1O2S1";
                        task.TaskDescription = "Find the Zombie's friend";
                        // Dialogue can also sit on an objective task, not only on Start and
                        // closing tasks. These lines belong to FindZombie.
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "There is nobody else here..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "I think we might have killed our mission." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Well.. You will do the explaining! Good luck with that!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExitTomb";
                        task.TaskLocationId = "A1O2S1";
                        task.TaskDescription = "Exit the tomb";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A1O2P1";
                        task.TaskDescription = "Collect the reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Ehm... There was minor problem in there..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = "GARHA!? AAARGHAAAAAA! AGAHAHAAAAA!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Well... you didn't give us a proper description of your friend!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = "AAARGHAAAA... AGAHAHAAAAA..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "I think it's time to leave now..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "He must have really liked him a lot..." });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Third primary link of act 1 (QuestSequence 7), pointing on to Q1_07P. Its
                // LocationId A1O3P1 is the fortress's lower level, where the last three of its
                // seven tasks take place.
                case "Q1_05P":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 5;
                        inf.QuestSequence = 7;
                        inf.LocationId = "A1O3P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q1_07P";
                        inf.QuestTitle = "The Source";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "The Baron's spies might have found the source of this chaos." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Finally, I'm about ready to put this to rest. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Though whatever is causing these monsters isn't natural. We should be on our guard." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Please. look at us! Damn finest bunch of monster killers this side of the world! We will be fine." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I know, just try not to get that huge ego in my way while we do it." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "No, I'll save that for the women back in the city! Finally the return of the heroes!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Right enough talk, we've got a final green skin infestation up in the old Sheldorn Fortress." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Goblins and orcs. Oh it's my birthday already." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterForest3";
                        task.TaskLocationId = "A1BASE";
                        task.TaskDescription = "Enter the Northern Wilds";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindFortress";
                        task.TaskLocationId = "A1O3";
                        task.TaskDescription = "Access the Shaldorn Fortress";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExploreFortress";
                        task.TaskLocationId = "A1O3P1_0";
                        task.TaskDescription = "Descend into the fortress";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExploreLower";
                        task.TaskLocationId = "A1O3P1";
                        task.TaskDescription = "Locate the source of evil";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // Boss task with TeleportDisabled. Its dialogue uses CH03, the same key as
                        // in the tutorial's ReturnHome task, so both lines resolve to the same
                        // display name through GetCharsNames.
                        task.TaskCode = "KillFireDemon";
                        task.TaskLocationId = "A1O3P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Kill the Destroyer";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "By the Goddess, what is going on here?!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Some kind of evil creature is being summoned, but why?!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH03", LineText = "You fools! The Phoenix can't be stopped, face your death!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "I had enough of this! We need to stop the bastard!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Cenon, WAIT! I have seen that man before!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "NOO! You will pay for this!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EscapeFortress";
                        task.TaskLocationId = "A1O3P1";
                        task.TaskDescription = "Escape the fortress";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Huh... guess this means my ladies will be missing me..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "No Cenon, I can take care of you now. Just hold on for a bit, okay? Please!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "You always were a good kid. Hey do us a favor, just one thing?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Anything, just name it." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Find the bastard who did this... and...*cough*... tear him so even the Goddess can't find the pieces..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "You must talk to the Baron... He'll know... what..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "RUN YOU IDIOT! AND MAKE A DAMN KILLING FOR ME!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "You will be avenged Cenon, I promise!" });
                        // IsFinal is on EscapeFortress, the seventh task with Id 6. Its dialogue
                        // is mostly CHS1 lines, which IsCharAlive reports according to
                        // XQContext.IsAllyPlaying.
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 1's only Fight quest, listed in FightQuestIds. Fight quests get
                // GetQuestReward's smallest XP share and base gold: 30 percent of a level's XP,
                // base gold 200 scaled by 1.4 per level above 1, and 1 mithril. At area level 2
                // that is 1.4 × 200 × 1, about 280 gold before the cast truncates.
                case "Q1_06F":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 6;
                        inf.QuestSequence = 8;
                        inf.LocationId = "A1O3F1";
                        inf.QuestType = XQConsts.QuestTypes.Fight;
                        inf.QuestTitle = "The Challenge";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1O3";
                        task.IsStartTask = true;
                        // ALLY1 is a speaker key of its own, separate from CHS1. GetCharsNames has
                        // an entry for it, and because IsCharAlive checks only CHS1, ALLY1 lines
                        // always count as alive.
                        task.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = "Stop right there, you are not allowed in my tavern." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "And who would you be?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = "I'm Brogrer, the legendary warrior of the Northern Wilds." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "Legend, uh?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = "You insolent! Are you looking for trouble?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "No Brogrer, actually we might use your axe, would you care to join us?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = "AH AH AH! You cannot afford my services, but I like your style." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = "Let's make a deal, OK? If you can beat me hand to hand, I will give you a good discount." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = "I think I will pass on this... what about you?" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // Every Fight quest in this table has three tasks: a Start in the
                        // surrounding area, a Fight task in the fight location, and a closing task
                        // back where the quest began. Here that is A1O3, then A1O3F1, then A1O3.
                        task.TaskCode = "Fight";
                        task.TaskLocationId = "A1O3F1";
                        task.TaskDescription = "Fight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A1O3";
                        task.TaskDescription = "Collect reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = "You are stronger than you look, I must give you that. And a deal is a deal." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "So will you be joining us now?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = "Don't worry, I will keep my word, our paths will cross again soon." });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Last primary of act 1 before its horse quest: NextQuestId is Q1_08H, a
                // HorseRiding quest. Unlike the earlier primaries, its LocationId is the open area
                // A1O4 itself, where every task after the first two takes place.
                case "Q1_07P":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 7;
                        inf.QuestSequence = 9;
                        inf.LocationId = "A1O4";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q1_08H";
                        inf.QuestTitle = "The Escort";

                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Oh Cenon, you always had to have it your way..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "Greetings, soldier. My name is Layle, daughter of the Baron Edsworth." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "The Baron wishes to meet you in the Southern Realms, I'm here to take you there." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Do you have an explanation for what is happening in these lands? What is the Phoenix?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "Everything will be explained, but you need to follow us now." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "All right, let's go then, I'm eager to get some answers." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "Lead the way, my soldiers will protect us if we get into trouble." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Is that so? We will see soon enough..." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterForest4";
                        task.TaskLocationId = "A1BASE";
                        task.TaskDescription = "Enter the Stomm Woodland";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "CrossWoods";
                        task.TaskLocationId = "A1O4";
                        task.TaskDescription = "Cross the woods";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ProtectDaughter";
                        task.TaskLocationId = "A1O4";
                        task.TaskDescription = "Protect the Baron's daughter";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "LeaveForest";
                        task.TaskLocationId = "A1O4";
                        task.TaskDescription = "Leave the forest";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "We made it!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "Yes, these lands are gettings dangerous by the day." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Hopefully your father will have some answers about it." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "I certainly hope so ... wait ... what is that?!?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "That doesn't look friendly! Take a horse and RUN!" });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################

                        break;
                    }
                // A HorseRiding quest made of one task that is both IsStartTask and IsFinal,
                // located at A1H1, which is also its LocationId. GetActInfo lists it under
                // HorseQuestIds. GetHorseQuestReward derives its gold from this LocationId and a
                // completion percentage. It sets no NextQuestId.
                case "Q1_08H":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 8;
                        inf.QuestSequence = 10;
                        inf.LocationId = "A1H1";
                        inf.QuestType = XQConsts.QuestTypes.HorseRiding;
                        inf.QuestTitle = "The Great Escape";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1H1";
                        task.IsStartTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // First mercenary quest. Every mercenary quest here follows one four-task
                // template: a Start at the act's base with one narration line, then an objective
                // in the area named by LocationId (a Counter collection or a Kill), then a Return
                // task in that same area, then a Reward task back at the base flagged both
                // IsEndTask and IsFinal.
                case "Q1_09M":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 9;
                        inf.QuestSequence = 11;
                        inf.LocationId = "A1O1";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Lost Treasures #1";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        // CharId NONE marks narration. The pass after the switch skips the name
                        // lookup for it, so CharName stays empty, and GetCharName returns that
                        // empty string.
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "The Baron's shipment has been stolen, his precious jewellery has been scattered all over the Flewort Forest. Enter the forest, and recover the lost jewels." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Collect";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Collect the jewels";
                        // Ten QuestRubyRing items. The other collection quests use
                        // QuestEmeraldNecklace, QuestSpellBook, QuestHorn or QuestMap, each with
                        // the same target of 10.
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 10;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestRubyRing;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Return to the camp";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A1BASE";
                        // IsEndTask appears only on the Reward tasks of the mercenary quests in
                        // this table. Every other quest marks its end with IsFinal alone.
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Kill variant of the mercenary template: the objective is a plain Kill task with
                // no Counter settings. The narration, descriptions and structure are the same in
                // all four Hidden Knights quests; only id, numbers, title and area differ.
                case "Q1_10M":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 10;
                        inf.QuestSequence = 12;
                        inf.LocationId = "A1O1";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Hidden Knights #1";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Evil knights are hiding in the depth of the forest. Find and defeat the knight, and bring peace to these lands." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Find and defeat the knight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Return to the camp";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A1BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Identical in content to Q1_10M apart from id, QuestNumber 11, QuestSequence 13
                // and title. It shares LocationId A1O1 and the same task codes.
                case "Q1_11M":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 11;
                        inf.QuestSequence = 13;
                        inf.LocationId = "A1O1";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Hidden Knights #2";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Evil knights are hiding in the depth of the forest. Find and defeat the knight, and bring peace to these lands." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Find and defeat the knight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A1O1";
                        task.TaskDescription = "Return to the camp";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A1BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Collection variant for the area A1O2 using QuestEmeraldNecklace items. Its
                // narration matches Q1_09M except for the area named in the text.
                case "Q1_12M":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 12;
                        inf.QuestSequence = 14;
                        inf.LocationId = "A1O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Lost Treasures #2";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "The Baron's shipment has been stolen, his precious jewellery has been scattered all over the Shadow Woods. Enter the forest, and recover the lost jewels." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Collect";
                        task.TaskLocationId = "A1O2";
                        task.TaskDescription = "Collect the jewels";
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 10;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestEmeraldNecklace;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A1O2";
                        task.TaskDescription = "Return to the camp";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A1BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Hidden Knights quest placed in A1O2, otherwise the same four tasks as Q1_10M.
                case "Q1_13M":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 13;
                        inf.QuestSequence = 15;
                        inf.LocationId = "A1O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Hidden Knights #3";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Evil knights are hiding in the depth of the forest. Find and defeat the knight, and bring peace to these lands." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A1O2";
                        task.TaskDescription = "Find and defeat the knight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A1O2";
                        task.TaskDescription = "Return to the camp";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A1BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // The only Hidden Knights quest of act 1 placed at the graveyard A1O2P1 rather
                // than an open area. Its Kill and Return tasks use that id too, while the Start
                // and Reward tasks stay at A1BASE.
                case "Q1_14M":
                    {
                        inf.ActNumber = 1;
                        inf.QuestNumber = 14;
                        inf.QuestSequence = 16;
                        inf.LocationId = "A1O2P1";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Hidden Knights #4";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A1BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Evil knights are hiding in the depth of the forest. Find and defeat the knight, and bring peace to these lands." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A1O2P1";
                        task.TaskDescription = "Find and defeat the knight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A1O2P1";
                        task.TaskDescription = "Return to the camp";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A1BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 2 opens here (GetFirstQuestIdByAct(2)). Its chain runs Q2_01P, Q2_02P,
                // Q2_08P and ends at the horse quest Q2_09H. The ten tasks, Ids 0 to 9, go from
                // the town A2BASE into A2O1, down to A2O1P1 (the LocationId), and back up through
                // A2O1 to the town.
                case "Q2_01P":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 1;
                        inf.QuestSequence = 17;
                        inf.LocationId = "A2O1P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q2_02P";
                        inf.QuestTitle = "The lost council";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Finally, Walden! It's not the bright place I was expecting." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "It hasn't been always like this. Evil has already reached these lands." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = "Let's move now, the Baron is waiting for us at his castle." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterCastle";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Find the Baron's castle";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "SpeakBaron";
                        task.TaskLocationId = "A2O1";
                        task.TaskDescription = "Speak with the Baron";
                        // The literal CHS0 inside this text is a token, not a speaker key. The
                        // pass after the switch replaces it with the hero's name, or with HERO
                        // when there is no hero or no name.
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "Daughter, you are finally back! And you must be CHS0, I was eager to meet you." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Baron, I come with news of my venture. I have cleared the forests... at the expense of a good friend. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "We determined the source to be some form of cult, summoning the abominations into existence." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "This is grave news indeed. I would reward you well, yet we have come upon trouble ourselves. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "The town's council have been held within their own halls. We need to act now before it's too late." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "What have you been waiting for then?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "An evil spell is blocking the passage. We have found a way to dispel it, but it will work only for a few seconds." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "We cannot fail at this, you have been chosen to complete this delicate mission." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I see. If I do this task, will I have whatever help I need tracing this cult?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "Of course, you will have our help. Now go and get those people to safety. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "Once that's done, report to The Church for further instruction. Talk to Father Thomas." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterUnderground";
                        task.TaskLocationId = "A2O1";
                        task.TaskDescription = "Descend in the lower levels";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FreeMembers";
                        task.TaskLocationId = "A2O1P1";
                        task.TaskDescription = "Free the council's members ";
                        // Counter task with ItemCardTypes.None as the item type and a target of 5,
                        // so its count is set up without an item card type, unlike the wood or
                        // jewel counters. It also carries dialogue, which counters elsewhere
                        // mostly do not.
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 5;
                        task.ValueItemType = XQConsts.ItemCardTypes.None;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH10", LineText = "Thank the Goddess someone finally came! We were trapped with those creatures for days!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I need to ask you something. Have you ever heard of The Phoenix?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH10", LineText = "Yes, yes. Someone was speaking of such foul things. Those monsters seemed to... obey them. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH10", LineText = "They spoke of adding another drop of chaos into the chalice, whatever that means." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Thank you, any help is needed. I have to go now." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindFinalGuardian";
                        task.TaskLocationId = "A2O1P1";
                        task.TaskDescription = "Locate the final guardian";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillFinalGuardian";
                        task.TaskLocationId = "A2O1P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the Guardian";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExitLowerLevel";
                        task.TaskLocationId = "A2O1P1";
                        task.TaskDescription = "Exit the lower levels";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReportBaron";
                        task.TaskLocationId = "A2O1";
                        task.TaskDescription = "Report to the Baron";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "You are back! Is the council safe?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Yes, every single one of them. Will I have your support now?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "Of course, but there are more important matters now. Report to The Church for further instructions, speak with Father Thomas." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Sir, with all due respect, is their anyone else I can work with than... those lot?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "I have spoken child, do not test me. Go now, report to The Church." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExitCastle";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Return to the town";
                        // The quest closes on ExitCastle in the town, a task without dialogue that
                        // carries IsFinal.
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Second act 2 primary. NextQuestId jumps to Q2_08P, so QuestNumbers 3 to 7 of the
                // act are side and fight quests outside the chain. With seventeen tasks (Ids 0 to
                // 16) it is the longest quest in this switch.
                case "Q2_02P":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 2;
                        inf.QuestSequence = 18;
                        inf.LocationId = "A2O2P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q2_08P";
                        inf.QuestTitle = "The Church";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Perhaps I should get some help for this next mission..." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // EnterGrave and EnterChurch share the description Find The Church but
                        // have different TaskLocationIds (A2BASE, then A2O2). The same objective
                        // text is therefore shown across two consecutive tasks.
                        task.TaskCode = "EnterGrave";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Find The Church";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterChurch";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Find The Church";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "SpeakFatTom";
                        task.TaskLocationId = "A2O2P1_0";
                        task.TaskDescription = "Speak with Father Thomas";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "Welcome, child. My name is Father Thomas, local leader of The Church of the Goddess. So you are here to help us?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "Very well. We've been hearing unnatural sounds coming from below the church. Take care of it." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Wait... you mean in the basement? Rats most likely, I've got better things to do." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "You fool, below isn't some damn wine cellar! It's a righteous dungeon from the days of the inquisition. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "Back in the day heretics like yourself would be stored down there like the animals you are by the inquisition, familiar?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Yeah, I know of them quite well actually. I'll deal with your 'noise' problem. Good to see what your church is capable of down there." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterChurchDung";
                        task.TaskLocationId = "A2O2P1_0";
                        task.TaskDescription = "Enter the dungeons";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // The dungeon spans A2O2P1_1 and A2O2P1, separate keys in GetLocations.
                        // Clear and miniboss tasks alternate three times before the final boss,
                        // and each of those fights, plus the boss, has teleport disabled.
                        task.TaskCode = "ClearChurchDung1";
                        task.TaskLocationId = "A2O2P1_1";
                        task.TaskDescription = "Find the source of the noise";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillMiniboss1";
                        task.TaskLocationId = "A2O2P1_1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the mutant";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterChurchDungLevel2";
                        task.TaskLocationId = "A2O2P1_1";
                        task.TaskDescription = "Descend into the dungeons";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ClearChurchDung2";
                        task.TaskLocationId = "A2O2P1";
                        task.TaskDescription = "Continue your search";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillMiniboss2";
                        task.TaskLocationId = "A2O2P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the mutant";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ClearChurchDung3";
                        task.TaskLocationId = "A2O2P1";
                        task.TaskDescription = "Continue your search";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillMiniboss3";
                        task.TaskLocationId = "A2O2P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the mutant";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ClearChurchDung4";
                        task.TaskLocationId = "A2O2P1";
                        task.TaskDescription = "Continue your search";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillChurchBoss";
                        task.TaskLocationId = "A2O2P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the Reptile";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "By the old ones... those monsters, some damn ritual must have transformed them." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Prisoners of the church, but the inquisition ended years ago. What in the hells is going on here?" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "LeaveChurchDung";
                        task.TaskLocationId = "A2O2P1";
                        task.TaskDescription = "Return to The Church";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReportFatherTom";
                        task.TaskLocationId = "A2O2P1_0";
                        task.TaskDescription = "Report to Father Thomas";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "You're back? I expected to have to drag you're stubborn corpse out myself. So, what was the cause?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "You lied. The dungeon had people in. Dark magic turned them to monsters. Why would they be held captive?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "Many still oppose The Church. We must keep them somewhere. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "That doesn't matter now, we are still under siege by evil creatures. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "Return to the town and speak with the Baron, unless you've become a coward." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Big talk from a man in fine robes." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReturnTown";
                        task.TaskLocationId = "A2O2P1_0";
                        task.TaskDescription = "Return to the town";
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 2 side quest started and closed in the town A2BASE, with all its objectives
                // in A2O1S1.
                case "Q2_03S":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 3;
                        inf.QuestSequence = 19;
                        inf.LocationId = "A2O1S1";
                        inf.QuestType = XQConsts.QuestTypes.Side;
                        inf.QuestTitle = "A boy's parents";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = "Hey?! You there! You the one who got rid of the creatures hounding the council?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I did my boy, how can I help you?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = "My dad works in the old mine near here, but it's gone missing a few days ago." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = "Then my mom went looking for him, but she didn't come back." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = "I think something has happened to them. Those rats finally found their way into the cave!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Don't worry child, I'll see to it that I get your parents here safe and sound. You have my word." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Findparents";
                        task.TaskLocationId = "A2O1S1";
                        task.TaskDescription = "Find the boy's parents";
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        // Counter with a target of 2 and no item card type, the smallest target in
                        // this table. Its dialogue is attached to the counter task itself.
                        task.ValueQuantity = 2;
                        task.ValueItemType = XQConsts.ItemCardTypes.None;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH13", LineText = "Thank you so much! I think they were going to eat us!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "You can thank me later. Your boy is waiting for you, you should go now." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH13", LineText = "Please, there is one more of them, I think it's their leader. You have to kill it!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I can manage that. But prepare some coins, nothing is free these days, even heroes." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindBoss";
                        task.TaskLocationId = "A2O1S1";
                        task.TaskDescription = "Find the giant rat";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillBoss";
                        task.TaskLocationId = "A2O1S1";
                        task.TaskDescription = "Kill the giant rat";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Exit";
                        task.TaskLocationId = "A2O1S1";
                        task.TaskDescription = "Exit the cave";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Collect the reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = "You found them! You are truly a great hero!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Not a problem kid, always glad to help." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = "My mom prepared this gift for you. I know it's not much but it's all we have." });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // First of three Fight quests that share LocationId A2O1F1 and the same three-task
                // layout. Only id, QuestNumber, QuestSequence (20, 21, 22), title, fight task code
                // (Fight1 to Fight3) and dialogue differ. All three pass the same location id to
                // the reward level lookup.
                case "Q2_04F":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 4;
                        inf.QuestSequence = 20;
                        inf.LocationId = "A2O1F1";
                        inf.QuestType = XQConsts.QuestTypes.Fight;
                        inf.QuestTitle = "The Fight Ring - Round 1";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Howdy youngling, you look like one who could take a hit or two!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Hm, you could say I'm more of the who DOES the hitting my good man. How can I help you?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "AHAH Sheer balls, I like that. Well I so happen to run the local bare knuckle boxing ring. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "We pay handsomely for entertaining the good folks of this town. Interested?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Extra cash and I get to release some anger? Sign me up!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "I forgot to mention, we use enslaved creatures to add a bit more fun!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Uh?!?" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Fight1";
                        task.TaskLocationId = "A2O1F1";
                        task.TaskDescription = "Fight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Collect reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Paint me silver and call me a sword! That was some of the finest blood sport I've seen in years! " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Make an old man yearn for the ring again. Here's your reward, come back any damn time!" });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Round 2 repeats Round 1's layout at A2O1F1, with the fight task coded Fight2.
                case "Q2_05F":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 5;
                        inf.QuestSequence = 21;
                        inf.LocationId = "A2O1F1";
                        inf.QuestType = XQConsts.QuestTypes.Fight;
                        inf.QuestTitle = "The Fight Ring - Round 2";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Here you are again! The town folks have been asking for you!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Can't get enough of the new champion, uh?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Champion? AhAh! Easy, easy, you only defeated an old hungry Orc!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "So who's next?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "A big bad piece of work, it took 20 men just to get it in a cage. You feeling strong today?" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Fight2";
                        task.TaskLocationId = "A2O1F1";
                        task.TaskDescription = "Fight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Collect reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Oh my! You really can throw your punches! Here's your prize, you earned it." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Train a bit more and you might be ready for a real champion!" });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Round 3, same layout again, with the fight task coded Fight3 and QuestSequence
                // 22.
                case "Q2_06F":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 6;
                        inf.QuestSequence = 22;
                        inf.LocationId = "A2O1F1";
                        inf.QuestType = XQConsts.QuestTypes.Fight;
                        inf.QuestTitle = "The Fight Ring - Round 3";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Here's my champion! Are you back for more?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Hopefully you will have someone that can put a real challenge this time!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "The fool of the youth. You will see pretty soon..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Do you dare to challenge our Master Champion?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Will I finally gain your respect then? " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Indeed, my young friend, I will personally declare you champion of Walden!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "All right, prepare the cash then!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Fight3";
                        task.TaskLocationId = "A2O1F1";
                        task.TaskDescription = "Fight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Collect reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Hear, hear! Walden has a new champion! You have proven yourself worthy of this title." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Here's your prize, you have certainly earned it!" });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Side quest started and closed in the open area A2O2, with its tasks in A2O2S1.
                case "Q2_07S":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 7;
                        inf.QuestSequence = 23;
                        inf.LocationId = "A2O2S1";
                        inf.QuestType = XQConsts.QuestTypes.Side;
                        inf.QuestTitle = "Lost Treasures";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2O2";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = "You there! You look like the capable sort, could I please have your help?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Of course, I will need good pay. I've got problems already calling for my attention." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = "Yes, yes the reward will be great. I've been struggling since my husband past from a monster attack." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = "In the will he left this weird ring with a set of scales and a sword on it." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = "The instructions said a fake tomb in the city graveyard holds spoils." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "What sort of... spoils?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = "I don't know, but my husband always provided well for us, I don't fully know how." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = "Please, if you bring back any money held there we can split it. My family will thank you." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExploreGrave";
                        task.TaskLocationId = "A2O2S1";
                        task.TaskDescription = "Explore the graveyard";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillBoss";
                        task.TaskLocationId = "A2O2S1";
                        task.TaskDescription = "Defeat the guardians";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Exit";
                        task.TaskLocationId = "A2O2S1";
                        task.TaskDescription = "Leave the graveyard";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Collect the reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I found the tomb ma'am, and I must say your husband had quite the haul. What did you say he did again?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = "My man was one full of secrets. Loving to the final day, and I respected his privacy." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Here's you're haul then, and my thanks for the reward. Give your husband's memorial a tribute from me." });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Third act 2 primary, with fifteen tasks (Ids 0 to 14). Its NextQuestId is the
                // horse quest Q2_09H. After the fort areas A2O3, A2O3P1_0 and the quest's
                // LocationId A2O3P1, the route returns through A2BASE, A2O2 and A2O2P1_0 before
                // the final task in the town.
                case "Q2_08P":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 8;
                        inf.QuestSequence = 24;
                        inf.LocationId = "A2O3P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q2_09H";
                        inf.QuestTitle = "Defend The Fort";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "You've done all we've asked. I'll give you that. But what I have for you now may end in your demise." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Try me. I'm pretty good at this." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "The largest concentration of monsters is coming from Fort Gartt outside the city. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "We need you to get in, open the doors for my guard, then kill the source. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "This leaves the city quite... vulnerable, so you will have to work fast." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Get in. Kill monsters. Don't die. Yeah, I'm pretty experienced in that by now. Consider it done." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "GoToFort";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Reach Fort Gartt";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterFort";
                        task.TaskLocationId = "A2O3";
                        task.TaskDescription = "Reach Fort Gartt";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "UnlockGate";
                        task.TaskLocationId = "A2O3P1_0";
                        task.TaskDescription = "Unlock the main gate";
                        // Counter of 4 QuestLever items at A2O3P1_0.
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 4;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestLever;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "DescendFort";
                        task.TaskLocationId = "A2O3P1_0";
                        task.TaskDescription = "Locate the evil source";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "SearchFort";
                        task.TaskLocationId = "A2O3P1";
                        task.TaskDescription = "Locate the evil source";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = "It's the fool who's been disrupting the plan! You will not survive this! " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = "Our god will return in fire and blinding light! Everyone will know true fear! " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = "You will see power of The Cult of The Phoenix!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I've already killed plenty of your creations. A few more won't stop me." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillGhost";
                        task.TaskLocationId = "A2O3P1";
                        // Two successive boss tasks, KillGhost and KillDragon, both with teleport
                        // disabled; the second carries the dialogue leading into its fight.
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the cultist";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillDragon";
                        task.TaskLocationId = "A2O3P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Kill the dragon";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = "Pitiful idiot, as you wish, try this on for size! Die you mere mortals!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Okay... Spoke too soon, this may be a little tricky..." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "LeaveFort";
                        task.TaskLocationId = "A2O3P1";
                        task.TaskDescription = "Return to the town";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "AHAHAH, DRAGON SLAYER! I'm a damn hero from legend now!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I can't wait to see the look on their faces when I return..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Wait... a letter, addressed from Father Thomas?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Oh... Oh no. They're planning something much bigger in the desert town of Khedo." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "This was all a distraction. Father Thomas is involved..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Stupid. Stupid! I need to capture that priest and get the truth out of him!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterGrave2";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Return to The Church";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterChurch2";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Return to The Church";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "SpeakFatTom2";
                        task.TaskLocationId = "A2O2P1_0";
                        task.TaskDescription = "Find Father Thomas";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = "Hey! Hey! What are you doing here?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Where's that damn priest, got a few unkind words for him..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = "I'm sorry, Father Thomas hasn't been seen since yesterday." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Hmm, maybe he slipped and cracked his head open, one can hope..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = "You say something?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "This was all a distraction. Father Thomas is involved..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = "Simply hoping that old Father Thomas has gone on a nice trip is all. I'll be off." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReturnTown2";
                        task.TaskLocationId = "A2O2P1_0";
                        task.TaskDescription = "Return to the town";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "SpeakBaron2";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Report to the Baron";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Sire I have dire news. I have taken care of the monster infestation..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "But it seems it was simply to mask the trouble brewing off in Khedo." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "These cultists are trying to summon some god, and it won't bode well for any of us!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Not only that but the priest... Sire... are you listening?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "Please excuse me, it's... oh goddess my daughter. Taken in the night. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "No one saw a thing. No forced entry. I don't know how it could have been done." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Is this the same night that Father Thomas went missing?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "Yes... in fact some of my guard said they saw him nearby, why would you ask this?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Sire I'm sorry to say the Father was involved in both the rituals and capture of your daughter. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I believe the ritual in Khedo might hold both answers and your daughter. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Something called... The Cult of The Phoenix." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = "Sweet Goddess... I must ask for your help again my loyal subject." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = " I beg of you, find my daughter, stop those foul creatures. The reward will be beyond anything you have ever received." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I will head straight to Khedo sire, I look forward to seeing Father Thomas beneath my boot." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReachKedho";
                        task.TaskLocationId = "A2BASE";
                        task.TaskDescription = "Reach the town of Kedho";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = "You must be the one everybody's talking about. Are you off for Kedho?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Yes, and I need a horse. Don't worry, the baron will take care of you." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = "All right then, but be careful, you might find undesired creatures along the way. I wish you good luck." });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 2's horse quest: one task that is both start and final, at A2H1, its
                // LocationId.
                case "Q2_09H":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 9;
                        inf.QuestSequence = 25;
                        inf.LocationId = "A2H1";
                        inf.QuestType = XQConsts.QuestTypes.HorseRiding;
                        inf.QuestTitle = "The Way South";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2H1";
                        task.IsStartTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 2 collection quest with 10 QuestSpellBook items in A2O2. Its Return
                // description reads Return to the city, unlike act 1's Return to the camp.
                case "Q2_10M":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 10;
                        inf.QuestSequence = 26;
                        inf.LocationId = "A2O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Missing Books #1";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Undead creatures have stolen a set of precious books containing powerful spells. You must retrieve those books before it's too late." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Collect";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Collect the books";
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 10;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestSpellBook;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A2BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 2 kill variant of the mercenary template at A2O2.
                case "Q2_11M":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 11;
                        inf.QuestSequence = 27;
                        inf.LocationId = "A2O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "The Fallen";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "The Fallen Angel has been resumed from the dead and is threatening these lands. Locate the fallen and send it back to the dead." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Find and defeat the fallen";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A2BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Another act 2 kill variant at A2O2, with QuestSequence 28, the last of act 2.
                case "Q2_12M":
                    {
                        inf.ActNumber = 2;
                        inf.QuestNumber = 12;
                        inf.QuestSequence = 28;
                        inf.LocationId = "A2O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Evil Prayers";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A2BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "An evil dark priest is controlling the lost cemetery, endangering the people of Walden. You must find and defeat the priest." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Find and defeat the priest";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A2O2";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A2BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 3 opens here; its chain is Q3_01P, Q3_02P, Q3_03P and then the horse quest
                // Q3_09H. It has nine tasks, Ids 0 to 8. The second task, FindSurvivors, holds the
                // dialogue with the survivors in A3BASE.
                case "Q3_01P":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 1;
                        inf.QuestSequence = 29;
                        inf.LocationId = "A3O1P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q3_02P";
                        inf.QuestTitle = "The Lost Researcher";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "What in the Hell's happened here? Looks as if the Grim Reaper itself swept through the place!?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I need to find any survivors. Someone must know if The cult of The Phoenix is nearby. " });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindSurvivors";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Look for survivors";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "Hello? Sweet Goddess' thanks someone has found us! Please help!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Alright boys, plenty to go around, what happened here?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "Few days ago, some preacher wanders through, offering to sell salves and potions to heal our ailments. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "In return we led him to the Old Temple in the desert. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "After that... the monsters came. Every. Damn. Night. No sleep. No food... So many lost..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I know you have lost much but I can help stop this, please. Lead me to this Temple, I can stop this madness." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "If only it were that simple. The temple stands in a desert of arcane winds and shifting mirage, a way stone is needed to navigate it. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "Sadly the only one is currently out with the researcher, Sazer." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Find him, find the way stone? I can do that. The village is clear, so please try and find some food while I'm gone." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterDesert1";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Find the researcher";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // Two consecutive tasks in A3O1, EnterTemple1a and EnterTemple1b, share
                        // the description Find the researcher, as do the tasks around them. Only
                        // the first has dialogue.
                        task.TaskCode = "EnterTemple1a";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Find the researcher";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Traces of a fight... Someone must have passed through here. I hope it's not too late..." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterTemple1b";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Find the researcher";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExploreTemple1";
                        task.TaskLocationId = "A3O1P1";
                        task.TaskDescription = "Find the researcher";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillBoss1";
                        task.TaskLocationId = "A3O1P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the creature";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Do we ever catch a break?" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "InvestigateArea";
                        task.TaskLocationId = "A3O1P1";
                        task.TaskDescription = "Investigate the area";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Oh by the broken bell he's dead! Of course he is! Can't have a sweet thing go right in this world!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Wait? What's this? A Key? I need to talk to the villagers. Time to get some information." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReturnCity1";
                        task.TaskLocationId = "A3O1P1";
                        task.TaskDescription = "Return to Kedho";
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Second act 3 primary, with eleven tasks (Ids 0 to 10). Its first task,
                // TalkToVillagers, sets no IsStartTask and does have a TaskDescription, unlike the
                // Start tasks of most other quests here.
                case "Q3_02P":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 2;
                        inf.QuestSequence = 30;
                        inf.LocationId = "A3O2P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q3_03P";
                        inf.QuestTitle = "The Way Stone";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "TalkToVillagers";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Speak to Aldman";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "Oh, you are back! Do you bring good news?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I'm sorry to tell you this, but Sazer is dead. I found these relics behind, can you tell me anything of them?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "May he rest, but his work can continue through you. He was researching the history of the desert. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "That key is for the old Earlton Fort, might have something to do with the way stone. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I've heard of them, used to be used by the fallen empire to transport goods over the air. Sad to see such wonders lost..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "Precisely! It's now overrun with those damn creatures! Turned the place into a raiding hideout. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "They'll have taken the way stone there thinking it simple treasure." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Not fond of the racial tone, but hey I do need that way stone. It's killing time." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterDesert2";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Reach the Earlton Fort";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterFort1";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Reach the Earlton Fort";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillMiniBoss";
                        task.TaskLocationId = "A3O2";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the Centaur";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterFort2";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Enter the Fort";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindWayStone";
                        task.TaskLocationId = "A3O2P1";
                        task.TaskDescription = "Find the way stone";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "This is it? I wonder what the fuss was all about..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Wait a minute! This isn't the whole thing! What did these creatures do to the poor stone!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // Counter of 4 QuestWayStonePiece items. It is followed by FindLastPiece
                        // and a boss task before PickFinalPiece.
                        task.TaskCode = "FindPieces";
                        task.TaskLocationId = "A3O2P1";
                        task.TaskDescription = "Retrieve all the pieces";
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 4;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestWayStonePiece;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "FindLastPiece";
                        task.TaskLocationId = "A3O2P1";
                        task.TaskDescription = "Find the last piece";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillBoss2";
                        task.TaskLocationId = "A3O2P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the demon";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "PickFinalPiece";
                        task.TaskLocationId = "A3O2P1";
                        task.TaskDescription = "Pick up the last piece";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Back to hell! Who's got your shiny-shiny now! Wait... how do I work this contrived thing? Sure Aldman will know..." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReturnCity2";
                        task.TaskLocationId = "A3O2P1";
                        task.TaskDescription = "Return to Kedho";
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Last act 3 primary. Like Q3_02P it opens with a described talk task and no
                // IsStartTask. It has ten tasks, Ids 0 to 9, and NextQuestId is the horse quest
                // Q3_09H.
                case "Q3_03P":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 3;
                        inf.QuestSequence = 31;
                        inf.LocationId = "A3O3P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.NextQuestId = "Q3_09H";
                        inf.QuestTitle = "Through The Desert";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "TalkToVillagers3";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Report to Aldman";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "I see you have the way stone, but I must ask you wait before venturing into the depth of the Old Temple." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Why? I have a woman to save and a high priest to grind to dust. I am not going to wait a second more." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "All right, but remember, this won't be for the faint hearted. Goddess knows what monstrosities they will have waiting for you there." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Please, I'm more than prepared. Who knows what's happening in that temple, especially with the hostage. I need to act now." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "Of course, if you think it best. I'll activate the way stone now." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = "Get through the desert via the way it shows. Do. Not. Deviate. You will come to the temple in time." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterDesert3";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Reach the temple";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterTemple3A";
                        task.TaskLocationId = "A3O3";
                        task.TaskDescription = "Reach the temple";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillMiniBoss";
                        task.TaskLocationId = "A3O3";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the Cyclops";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EnterTemple3B";
                        task.TaskLocationId = "A3O3";
                        task.TaskDescription = "Enter the temple";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExploreTemple3";
                        task.TaskLocationId = "A3O3P1";
                        task.TaskDescription = "Explore the temple";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "KillBoss3";
                        task.TaskLocationId = "A3O3P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Defeat the demons";
                        // Boss dialogue with speakers CH11, CH21, CH20 and CHS0, each resolved by
                        // key through GetCharsNames. CH21 and CH08 have separate entries there, so
                        // they show different names.
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "Sweet Goddess we pray to thee. Our bones break to your name. Our blood flows to paint your eyes. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "We of the Phoenix look to you. Rise again and bestow us your glory. FOR THE GODDESS!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Oh my, but this is a maniac cult... The goddess is no friend of mine but why would they summon her? Can they even do that?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "Goddess Hear our call. Inhabit this vessel of flesh and speak to your servers. Give us your sweet words and bitter instructions..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = "Ahhhhh my sweet servants, you have done well to call me into this plane of existence. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = "Such rewards I will give you. Tell me, how goes the good work?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "My mistress, it... it has had some minor setbacks. Some self proclaimed hero has been sabotaging our summoning. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "BUT not to worry, the chaos we have shown, per your request, has been enough to begin the destabilization between the spheres." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = "You of The Phoenix have done well, despite the setback. These mortals shall never understand me. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = "Years of prayers falling upon deaf ears. I have grown tired, so tired of these specks in my creation. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = "The slate shall be wiped clean, and in its place you will be its gods." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "My lady of night, my mistress of twilight, your will shall be done!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "DAMN THE OLD GODS! Where in the hells did you come from?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = "Never mind that now! You want to stop these guys? Let's get to work, on my mark..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Wait, wait are we attacking?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = "THE SCALES WEIGHED AND FOUND YOU WANTING! NOW LET MY SWORD SING!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Okay, fight time it is then..." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "EscapeTemple3";
                        task.TaskLocationId = "A3O3P1";
                        task.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                        task.TaskDescription = "Escape the temple";
                        // The only TimeLimit task in this table. TaskType is TimeLimit with a
                        // TimeLimit value of 150, and teleport is also disabled.
                        task.TaskType = XQConsts.QuestTaskTypes.TimeLimit;
                        task.TimeLimit = 150;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = "PRIESTS OF THE PHOENIX! You have attempted to cause events which would decimate the world. Stop now and we may spare your lives!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = "Sweet fools, you can not stop what has been set into motion. My children, take this body, continue the work. Let the desert consume these fools!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = "You heard the goddess, take the girl, we ride to the stronghold. YOU on the other hand, you have done enough. This temple shall be your tomb!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = "You won't escape my sword! Come here!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I am not dying here, I'm expecting a grave with a damn statue atop, not this! Come on!" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // After the timed escape the quest returns to A3BASE for two talk tasks.
                        // The last of them, ReachAquinas, carries IsFinal.
                        task.TaskCode = "SpeakToTemplar";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Speak to the knight";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "That priest got away, but at least we interrupted the ritual." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "So now that we are safe, can you tell me who you are?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "Straight to the point, you really do have your father in you..." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "I'm sorry, what are you talking about?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "I am Warinus the Sentinel. I'm a scout for the Sword & Scales, an organization your father served in. We fight to keep balance in the world." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "My father was a blacksmith, I knew he dabbled in the arts... what got him killed, but I've never heard of your little club." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "Your father was a fine man. He served the Sword & Scales well. Our objective is to destroy the cult of the Phoenix. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "What they wish to do, to bring back the goddess, it would destroy the world." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Yeah I kind of gathered that from the freaky rituals I keep stumbling upon. I assume the Goddess is lying about rewarding them?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "Naturally. Once she is risen, she wishes to restart her creation. Like a child packing away her toys. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "The church has no idea of the true nature of the Goddess. It has been kept secret for years by the cult of the Phoenix." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Well, I guess to complete my objective I'll be coming with you." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "It's not that simple. To gain access to our organisation, all new hopefuls, including you, must complete our trial. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = "We must climb to our stronghold, Aquinas, atop of Winderdon Mountain. You still in?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "If I get to learn more about my father and get to be rid of these damn cultist, I'm in. Let's go." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ReachAquinas";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Reach the stronghold";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = "Here's my favorite customer! Where are you going this time?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Up the Winderdon Mountain, if you must know. I will need a stronger animal this time." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = "Winderdon Mountain, uh? I have just what you need. Good luck, and be careful on your way. " });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ###################################################
                        break;
                    }
                // Act 3's Fight quest. Its fight location A3F1 is keyed directly under the act
                // rather than under an open area, and its start and close are in A3BASE.
                case "Q3_04F":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 4;
                        inf.QuestSequence = 32;
                        inf.LocationId = "A3F1";
                        inf.QuestType = XQConsts.QuestTypes.Fight;
                        inf.QuestTitle = "Defending Honor";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "AH AH AH! You thought you had seen the last of me, right?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Well, it's a long way from Walden, what are you doing here?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Money, kid! Every time you fight, the crowd is eager to pay a nice piece of gold!" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "Are you ready for the next challenge?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "How did you find somebody willing to fight me?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "That wasn't easy, but I think I've got the right thing... Curious?" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Fight1";
                        task.TaskLocationId = "A3F1";
                        task.TaskDescription = "Fight";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Finish";
                        task.TaskLocationId = "A3BASE";
                        task.TaskDescription = "Collect reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = "I don't believe it! Are you hiding a hammer inside your fists? Here's your reward!" });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 3 side quest started and closed in A3O2, with its tasks in A3O2S1.
                case "Q3_05S":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 5;
                        inf.QuestSequence = 33;
                        inf.LocationId = "A3O2S1";
                        inf.QuestType = XQConsts.QuestTypes.Side;
                        inf.QuestTitle = "A Dirty Job";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3O2";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = "You there, give me a hand with something?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Well I seem to be helping the world and his wife right now. Let's hear it." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = "Right, the stitch is I promised these good people to be rid of the rats. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = "Problem is, my magic flute which would have fixed this got broken in the last monster attack. " });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = "What I need you to do is clear the tings out, and let me claim the glory." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Seems very one sided. What's in it for me?" });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = "We can share what they will give me, 50 - 50, what you think?" });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ClearArea";
                        task.TaskLocationId = "A3O2S1";
                        task.TaskDescription = "Clear the house";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "ExitArea";
                        task.TaskLocationId = "A3O2S1";
                        task.TaskDescription = "Exit the house";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        // The closing task is coded Finish5, not Finish as in the other side
                        // quests; anything matching closing tasks by code would need to know both
                        // codes.
                        task.TaskCode = "Finish5";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Collect the reward";
                        task.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = "Time to pay the piper... or the other way round actually." });
                        task.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = "Yeah yeah, alright. Here's your pay. And remember, I did this!" });
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 3's horse quest: one task that is both start and final, at A3H1.
                case "Q3_09H":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 9;
                        inf.QuestSequence = 34;
                        inf.LocationId = "A3H1";
                        inf.QuestType = XQConsts.QuestTypes.HorseRiding;
                        inf.QuestTitle = "To the fortress";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3H1";
                        task.IsStartTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 3 collection quest with 10 QuestHorn items in A3O1.
                case "Q3_10M":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 10;
                        inf.QuestSequence = 35;
                        inf.LocationId = "A3O1";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Missing Horns";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "The sacred Horns of Woldon, protector of Kedho, have been stolen and scattered all over the desert. Your mission is to bring the Horns back to the city." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Collect";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Collect the horns";
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 10;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestHorn;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A3BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // First of four Golem quests using the kill template. #1 and #2 are at A3O1, #3
                // and #4 at A3O2.
                case "Q3_11M":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 11;
                        inf.QuestSequence = 36;
                        inf.LocationId = "A3O1";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Legendary Golems #1";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Golems have been summoned in the depths of desert. Locate these legendary creatures and send them back to the tales they belong." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Find and defeat the golem";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A3BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Second Golem quest at A3O1, the same as #1 apart from its id and numbers.
                case "Q3_12M":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 12;
                        inf.QuestSequence = 37;
                        inf.LocationId = "A3O1";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Legendary Golems #2";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Golems have been summoned in the depths of desert. Locate these legendary creatures and send them back to the tales they belong." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Find and defeat the golem";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A3O1";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A3BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 3 collection quest with 10 QuestMap items in A3O2.
                case "Q3_13M":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 13;
                        inf.QuestSequence = 38;
                        inf.LocationId = "A3O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "The Lost Maps";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Maps of the outside desert, very important to the people of Kedho, have gone missing for days. Locate the lost maps and bring them back." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Collect";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Collect the maps";
                        task.TaskType = XQConsts.QuestTaskTypes.Counter;
                        task.ValueQuantity = 10;
                        task.ValueItemType = XQConsts.ItemCardTypes.QuestMap;
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A3BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Third Golem quest, now in A3O2.
                case "Q3_14M":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 14;
                        inf.QuestSequence = 39;
                        inf.LocationId = "A3O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Legendary Golems #3";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Golems have been summoned in the depths of desert. Locate these legendary creatures and send them back to the tales they belong." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Find and defeat the golem";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A3BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Fourth Golem quest in A3O2, with QuestSequence 40, the last mercenary quest in
                // the table.
                case "Q3_15M":
                    {
                        inf.ActNumber = 3;
                        inf.QuestNumber = 15;
                        inf.QuestSequence = 40;
                        inf.LocationId = "A3O2";
                        inf.QuestType = XQConsts.QuestTypes.Mercenary;
                        inf.QuestTitle = "Legendary Golems #4";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A3BASE";
                        task.IsStartTask = true;
                        task.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = "Golems have been summoned in the depths of desert. Locate these legendary creatures and send them back to the tales they belong." });
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Kill";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Find and defeat the golem";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Return";
                        task.TaskLocationId = "A3O2";
                        task.TaskDescription = "Return to the city";
                        inf.Tasks.Add(task);
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Reward";
                        task.TaskLocationId = "A3BASE";
                        task.IsEndTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
                // Act 4's only quest here: a single task at A4BASE that is both start and final,
                // with LocationId A4O1P1. GetActInfo marks act 4 as IsNotAvailableInGame and
                // leaves it disabled.
                case "Q4_01P":
                    {
                        inf.ActNumber = 4;
                        inf.QuestNumber = 1;
                        inf.QuestSequence = 41;
                        inf.LocationId = "A4O1P1";
                        inf.QuestType = XQConsts.QuestTypes.Primary;
                        inf.QuestTitle = "XX";
                        // ################################################
                        task = new QuestTaskInfo { Id = id++ };
                        task.TaskCode = "Start";
                        task.TaskLocationId = "A4BASE";
                        task.IsStartTask = true;
                        task.IsFinal = true;
                        inf.Tasks.Add(task);
                        // ################################################
                        break;
                    }
            }
            // ------------------
            var chars = GetCharsNames();
            // Runs after the switch for whatever quest was built, including an unknown id whose
            // task list is empty. Every dialogue line of every task is visited once, and the lines
            // are changed in place.
            foreach (var taskInf in inf.Tasks)
            {
                foreach (var line in taskInf.Lines)
                {
                    // CharName is cleared first, so a line whose key is empty, NONE or unknown
                    // ends with an empty name.
                    line.CharName = string.Empty;

                    // An empty key, the NONE narration key, or a key missing from GetCharsNames
                    // leaves the name empty. ContainsKey is checked first because the dictionary
                    // indexer throws KeyNotFoundException for absent keys. For example, CH05 gets
                    // its mapped name, while NONE is skipped.
                    if (!string.IsNullOrEmpty(line.CharId) && line.CharId != "NONE" && chars.ContainsKey(line.CharId))
                        line.CharName = chars[line.CharId];

                    // Empty text is left alone; otherwise every occurrence of the CHS0 token is
                    // replaced.
                    if (!string.IsNullOrEmpty(line.LineText))
                    {
                        // The hero name is read again for each line. With no hero, or a hero whose
                        // Name is null, the text uses the literal HERO.
                        string heroName = XQContext.Hero != null && XQContext.Hero.Name != null ?
                             XQContext.Hero.Name : "HERO";
                        // string.Replace with a string argument is ordinal and case-sensitive, so
                        // only an exact upper-case CHS0 is replaced, anywhere in the text. For
                        // example, "And you must be CHS0" becomes the sentence with the hero's
                        // name.
                        line.LineText = line.LineText.Replace("CHS0", heroName);
                    }
                }
            }
            // ------------------
            return inf;
        }

        /// <summary>
        /// Display name for one line. For a CHS0 line it returns the hero's current Name whenever a
        /// hero exists, so a name changed after GetQuestInfo ran still shows. Every other line, and
        /// CHS0 when there is no hero, returns the CharName set by GetQuestInfo's pass, which is
        /// empty for NONE and unknown keys.
        /// </summary>
        public static string GetCharName(QuestDialogueLine line)
        {
            if (line.CharId == "CHS0" && XQContext.Hero != null) { return XQContext.Hero.Name; } //Hero name
            else
                return line.CharName;
        }

        /// <summary>
        /// Only lines spoken by CHS1 depend on game state: they report XQContext.IsAllyPlaying.
        /// Every other key, including ALLY1 and NONE, is treated as alive.
        /// </summary>
        public static bool IsCharAlive(QuestDialogueLine line)
        {
            if (line.CharId == "CHS1") //Ally
                return XQContext.IsAllyPlaying;
            else
                return true;
        }

        /// <summary>
        /// New map from speaker key to display name on each call. CHS0 is resolved at call time to
        /// XQContext.Hero.Name, or HERO when there is no hero; every other entry is fixed text.
        /// Different keys can share a display name (CH01 and CH13), so lines must be matched by
        /// key, not by name. A duplicate key would make the initializer's Add throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetCharsNames()
        {
            return new Dictionary<string, string> {
                { "CHS0", XQContext.Hero != null ? XQContext.Hero.Name : "HERO" },
                { "CHS1", "Cenon" },
                { "CH01", "Mother" },
                { "CH02", "Father" },
                { "CH03", "Kel Vurdor" },
                { "CH04", "Dark knight" },
                { "CH05", "Sarah" },
                { "CH06", "Wem" },
                { "CH07", "Zombie" },
                { "CH08", "Layle" },
                { "CH09", "Baron Edsworth" },
                { "CH10", "Council's member" },
                { "CH11", "Father Thomas" },
                { "CH12", "Sammy" },
                { "CH13", "Mother" },
                { "ALLY1", "Brogrer" },
                { "CH14", "Boethius" },
                { "CH15", "Ashlyn" },
                { "CH16", "Rath" },
                { "CH17", "Mensere" },
                { "CH18", "Rodic" },
                { "CH19", "Aldman" },
                { "CH20", "Mysterious Knight" },
                { "CH21", "Possessed Layle" },
                { "CH22", "Feshir" },
                { "CH23", "Warinus" }
                };
        }

        /// <summary>
        /// New dictionary of every location, keyed by id, built on each call. Each GameLocationInfo
        /// receives the act number, the id again, a display name, a base flag and five integers
        /// whose meaning lies in GameLocationInfo. GetBaseLocationByAct returns the Id field, not
        /// the key, so the two must match. Exactly one entry for each act 0 to 4 has the base flag
        /// set. A duplicate key would throw ArgumentException from the initializer.
        /// </summary>
        public static Dictionary<string, GameLocationInfo> GetLocations()
        {
            return new Dictionary<string, GameLocationInfo> {
                { "A0BASE", new GameLocationInfo(0, "A0BASE", "Home", true,  1,1,1,1,1) },

                { "A1BASE", new GameLocationInfo(1, "A1BASE", "Base Camp", true, 1,4,1,1,1) },
                { "A1O1", new GameLocationInfo(1, "A1O1", "Flewort Forest", false, 1,4,2,1,1) },
                { "A1O1S1", new GameLocationInfo(1, "A1O1S1", "Basement", false, 1,4,2,1,1) },
                { "A1O1X1", new GameLocationInfo(1, "A1O1X1", "Infested Cellar", false, 2,5,3,1,2) },
                { "A1O1S2", new GameLocationInfo(1, "A1O1S2", "Haunted House", false, 2,5,3,1,2) },
                { "A1O1P1", new GameLocationInfo(1, "A1O1P1", "Krymn Caverns", false, 4,7,5,2,4) },
                { "A1O2", new GameLocationInfo(1, "A1O2", "Shadow Woods", false, 5,8,6,3,5) },
                { "A1O2X1", new GameLocationInfo(1, "A1O2X1", "Abandoned House", false, 5,8,6,3,5) },
                { "A1O2S1", new GameLocationInfo(1, "A1O2S1", "Ashen Oak Tombs", false, 6,9,7,4,6) },
                { "A1O2P1_0", new GameLocationInfo(1, "A1O2P1_0", "Forsaken Dungeon", false, 6,9,7,4,6) },
                { "A1O2P1", new GameLocationInfo(1, "A1O2P1", "Furyvale Graveyard", false, 7,10,8,5,7) },
                { "A1O3", new GameLocationInfo(1, "A1O3", "Northern Wilds", false, 10,13,11,8,10) },
                { "A1O3P1_0", new GameLocationInfo(1, "A1O3P1_0", "Shaldorn Fortress", false, 11,14,12,9,11) },
                { "A1O3P1", new GameLocationInfo(1, "A1O3P1", "Lower Levels", false, 11,14,12,9,11) },
                { "A1O4", new GameLocationInfo(1, "A1O4", "Stomm Woodland", false, 13,16,14,11,13) },
                { "A1O3F1", new GameLocationInfo(1, "A1O3F1", "The Steel Salt ", false, 11,14,12,9,11) },
                { "A1H1", new GameLocationInfo(1, "A1H1", "The wild forest", false, 11,14,12,9,11) },

                { "A2BASE", new GameLocationInfo(2, "A2BASE", "Walden", true, 15,18,16,13,15) },
                { "A2O1", new GameLocationInfo(2, "A2O1", "The Baron's Keep", false, 15,18,16,13,15) },
                { "A2O1P1", new GameLocationInfo(2, "A2O1P1", "Keep's Dungeons", false, 15,18,16,13,15) },
                { "A2O1S1", new GameLocationInfo(2, "A2O1S1", "Silverstone Mine", false, 17,20,18,15,17) },
                { "A2O1F1", new GameLocationInfo(2, "A2O1F1", "Walden's Arena", false, 18,21,19,16,18) },
                { "A2O2", new GameLocationInfo(2, "A2O2", "Sacred Grounds", false, 18,21,19,16,18) },
                { "A2O2S1", new GameLocationInfo(2, "A2O2S1", "Sinstone Crypts", false, 19,22,20,17,19) },
                { "A2O2P1_0", new GameLocationInfo(2, "A2O2P1_0", "Church of the Goddess", false, 20,23,21,18,20) },
                { "A2O2P1_1", new GameLocationInfo(2, "A2O2P1_1", "Malicious Chambers", false, 22,25,23,20,22) },
                { "A2O2P1", new GameLocationInfo(2, "A2O2P1", "Pits of the Inquisition", false, 23,26,24,21,23) },
                { "A2O3", new GameLocationInfo(2, "A2O3", "Thurholm Wilds", false, 26,29,27,24,26) },
                { "A2O3P1_0", new GameLocationInfo(2, "A2O3P1_0", "Fort Gartt", false, 27,30,28,25,27) },
                { "A2O3P1", new GameLocationInfo(2, "A2O3P1", "Gartt Dungeons", false, 27,30,28,25,27) },
                { "A2H1", new GameLocationInfo(2, "A2H1", "Hulgrave Forest", false, 26,29,27,24,26) },

                { "A3BASE", new GameLocationInfo(3, "A3BASE", "Kedho", true,29,32,30,26,29) },
                { "A3O1", new GameLocationInfo(3, "A3O1", "The Vast Fields", false, 29,32,30,26,29) },
                { "A3F1", new GameLocationInfo(3, "A3F1", "Fight Ring", false, 30,33,31,27,30) },
                { "A3O1P1", new GameLocationInfo(3, "A3O1P1", "Stagfall", false, 30,33,31,27,30) },
                { "A3O2", new GameLocationInfo(3, "A3O2", "Eastern Badlands", false, 33,36,34,30,33) },
                { "A3O2S1", new GameLocationInfo(3, "A3O2S1", "Dusty Basement", false, 34,37,35,31,34) },
                { "A3O2P1", new GameLocationInfo(3, "A3O2P1", "Earlton Fort", false, 34,37,35,31,34) },
                { "A3O3", new GameLocationInfo(3, "A3O3", "Desolate Flatlands", false, 39,42,40,36,39) },
                { "A3O3P1", new GameLocationInfo(3, "A3O3P1", "The Twin Pillar", false, 39,42,40,36,39) },
                { "A3H1", new GameLocationInfo(3, "A3H1", "Isolated Barrens", false, 35,38,36,32,35) },

                { "A4BASE", new GameLocationInfo(4, "A4BASE", "X", true, 35,40,37,32,35) },
                { "A4O1P1", new GameLocationInfo(4, "A4O1P1", "X", false, 35,40,37,32,35) },
            };
        }

        /// <summary>
        /// Maps acts 0 to 4 to the first quest of each act, the same id GetActInfo lists first in
        /// PrimaryQuestIds. Any other number returns null, including 5 and 6, which GetActInfo
        /// still gives descriptions.
        /// </summary>
        public static string GetFirstQuestIdByAct(int actNumber)
        {
            if (actNumber == 0)
                return "Q0_01P";
            else if (actNumber == 1)
                return "Q1_01P";
            else if (actNumber == 2)
                return "Q2_01P";
            else if (actNumber == 3)
                return "Q3_01P";
            else if (actNumber == 4)
                return "Q4_01P";
            return null;
        }

        /// <summary>
        /// Wraps string.Format so that formatting never throws. On any exception, such as a
        /// FormatException from a placeholder without a matching argument or an
        /// ArgumentNullException from a null format, the input is returned unchanged. For example,
        /// ("Find {0} pieces of wood", 5) gives "Find 5 pieces of wood", while ("Find {1} pieces",
        /// 5) returns the text as given.
        /// </summary>
        public static string FormatString(string value, params object[] parameters)
        {
            try
            {
                return string.Format(value, parameters);
            }
            catch { }
            return value;
        }


        /// <summary>
        /// Display name for a location id, looked up in a newly built GetLocations dictionary. A
        /// missing id is logged with Debug.LogError and returned between asterisks, so it stands
        /// out on screen instead of throwing. A null id makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static string GetLocationNameById(string locationId)
        {
            var locations = QuestsHelper.GetLocations();
            if (locations.ContainsKey(locationId))
            {
                return locations[locationId].Name;
            }
            //NOT FOUND
            Debug.LogError("ATTENTION LOCATION NAME NOT FOUND:" + locationId);
            // For example, an id XYZ that is absent from the table is returned as "* XYZ *".
            return "* " + locationId + " *";
        }

        /// <summary>
        /// Same lookup, returning the whole GameLocationInfo.
        /// </summary>
        public static GameLocationInfo GetLocationById(string locationId)
        {
            var locations = QuestsHelper.GetLocations();
            if (locations.ContainsKey(locationId))
            {
                return locations[locationId];
            }
            //NOT FOUND
            Debug.LogError("ATTENTION LOCATION NOT FOUND:" + locationId);
            // A missing id is logged and produces null, so callers must check the result before
            // using it.
            return null;
        }

        /// <summary>
        /// Builds a new GameActInfo for an act number. It fills the description and quest id lists
        /// by type from a switch, then sets flags from XQContext: current or completed against the
        /// active act, availability, purchase-based enabling, and completion statistics for
        /// finished acts. The id lists must match the QuestInfo definitions in GetQuestInfo by
        /// hand; nothing checks them against each other.
        /// </summary>
        public static GameActInfo GetActInfo(int actNumber)
        {
            // A new object per call; the lists are filled by the Add calls below.
            var act = new GameActInfo();

            act.Number = actNumber;
            act.Description = string.Empty;
            // Acts 5 and 6 get only a description and empty quest lists. Any other number keeps
            // the empty description set above and empty lists.
            switch (actNumber)
            {
                case 0:
                    act.Description = "Tutorial";
                    act.PrimaryQuestIds.Add("Q0_01P");
                    break;

                case 1:
                    act.Description = "Dirty work has to be done";
                    // Primary ids are listed in chain order, the same order their NextQuestId
                    // links follow in GetQuestInfo. The horse quest that ends the chain goes into
                    // HorseQuestIds instead.
                    act.PrimaryQuestIds.Add("Q1_01P");
                    act.PrimaryQuestIds.Add("Q1_03P");
                    act.PrimaryQuestIds.Add("Q1_05P");
                    act.PrimaryQuestIds.Add("Q1_07P");
                    act.SideQuestIds.Add("Q1_02S");
                    act.SideQuestIds.Add("Q1_03S");
                    act.SideQuestIds.Add("Q1_04S");
                    act.FightQuestIds.Add("Q1_06F");
                    act.MercenaryQuestIds.Add("Q1_09M");
                    act.MercenaryQuestIds.Add("Q1_10M");
                    act.MercenaryQuestIds.Add("Q1_11M");
                    act.MercenaryQuestIds.Add("Q1_12M");
                    act.MercenaryQuestIds.Add("Q1_13M");
                    act.MercenaryQuestIds.Add("Q1_14M");
                    act.HorseQuestIds.Add("Q1_08H");
                    break;

                case 2:
                    act.Description = "The plots of Darkness";
                    // Act 2 has three primary quests. Q2_02P links straight to Q2_08P, so the ids
                    // in between appear here only in the side and fight lists.
                    act.PrimaryQuestIds.Add("Q2_01P");
                    act.PrimaryQuestIds.Add("Q2_02P");
                    act.PrimaryQuestIds.Add("Q2_08P");
                    act.SideQuestIds.Add("Q2_03S");
                    act.SideQuestIds.Add("Q2_07S");
                    act.FightQuestIds.Add("Q2_04F");
                    act.FightQuestIds.Add("Q2_05F");
                    act.FightQuestIds.Add("Q2_06F");
                    act.MercenaryQuestIds.Add("Q2_10M");
                    act.MercenaryQuestIds.Add("Q2_11M");
                    act.MercenaryQuestIds.Add("Q2_12M");
                    act.HorseQuestIds.Add("Q2_09H");
                    break;

                case 3:
                    act.Description = "The long way South";
                    // Act 3's three primaries; Q3_03P hands on to the horse quest Q3_09H listed
                    // below.
                    act.PrimaryQuestIds.Add("Q3_01P");
                    act.PrimaryQuestIds.Add("Q3_02P");
                    act.PrimaryQuestIds.Add("Q3_03P");
                    act.SideQuestIds.Add("Q3_05S");
                    act.FightQuestIds.Add("Q3_04F");
                    act.MercenaryQuestIds.Add("Q3_10M");
                    act.MercenaryQuestIds.Add("Q3_11M");
                    act.MercenaryQuestIds.Add("Q3_12M");
                    act.MercenaryQuestIds.Add("Q3_13M");
                    act.MercenaryQuestIds.Add("Q3_14M");
                    act.MercenaryQuestIds.Add("Q3_15M");
                    act.HorseQuestIds.Add("Q3_09H");
                    break;

                // Act 4 lists only Q4_01P, the single-task quest in GetQuestInfo.
                case 4:
                    act.Description = "The Sword & Scales";
                    act.PrimaryQuestIds.Add("Q4_01P");
                    break;

                // Acts 5 and 6 have descriptions but no quest ids. GetFirstQuestIdByAct returns
                // null for them, and GetBaseLocationByAct would throw for them.
                case 5:
                    act.Description = "The Demon Hunter";
                    break;

                case 6:
                    act.Description = "The Last Bastion";
                    break;
            }

            // XQContext.ActiveAct is read outside the try block, so it must be set. The active act
            // is current, lower numbers count as completed, and higher numbers are neither.
            if (XQContext.ActiveAct.ActNumber == actNumber)
            { act.IsCurrent = true; }
            else if (actNumber < XQContext.ActiveAct.ActNumber)
            { act.IsCompleted = true; }

            // Any act numbered 4 or above is flagged IsNotAvailableInGame, independently of the
            // enabling below.
            if (actNumber >= 4) //Yet to be implemented
            { act.IsNotAvailableInGame = true; }            
            // Act 1 is always enabled. Acts 2 and 3 are enabled when either their own pack id or a
            // shared bundle id reports as purchased, so buying the bundle enables both. Every
            // other number, including act 0 and acts 4 and up, falls to the last branch and is
            // disabled.
            if (actNumber == 1) //Always enabled
            { act.IsEnabled = true; }
            else if (actNumber == 2)
            { act.IsEnabled = XQContext.IsProductPurchased("aql_act2pack") || XQContext.IsProductPurchased("aql_acts23_bundle"); }
            else if (actNumber == 3)
            { act.IsEnabled = XQContext.IsProductPurchased("aql_act3pack") || XQContext.IsProductPurchased("aql_acts23_bundle"); }
            else { act.IsEnabled = false; }

            // A failure while reading completion data is logged, and the act is still returned
            // with the fields set so far; the counts and times stay at their defaults.
            try
            {
                if (act.IsCompleted == true)
                {
                    // Completed counts are read per type for Primary, Side, Fight and Mercenary
                    // only; horse quests get no count here.
                    act.CompletedPrimaryQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Primary);
                    act.CompletedSideQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Side);
                    act.CompletedFightQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Fight);
                    act.CompletedMercenaryQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Mercenary);

                    // Looks up the slot's record for this act. The first match is used, and with
                    // no record the play time and kill count keep their defaults.
                    var completedAct = XQContext.Slot.CompletedActs.Where(x => (x.ActNumber == act.Number)).FirstOrDefault();
                    if (completedAct != null)
                    {
                        act.CompletedPlayTimeTicks = completedAct.TotalPlayTimeTicks;
                        act.EnemiesKilled = completedAct.EnemiesKilled;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the debug log receives the exception; nothing is rethrown.
                LogHelper.LogDebug("Error loading act completed info: " + ex);
            }
            return act;
        }

        /// <summary>
        /// Returns the id of the act's base location from GetLocations. The table has exactly one
        /// base entry for each act 0 to 4, so the result does not depend on dictionary order. Any
        /// other act throws NotImplementedException rather than returning null.
        /// </summary>
        public static string GetBaseLocationByAct(int actNumber)
        {
            var list = QuestsHelper.GetLocations().Values;
            // Filters on both the act number and IsBaseLocation. Without the flag check,
            // FirstOrDefault could return any area of the act.
            var item = list.Where(x => (x.ActNumber == actNumber && x.IsBaseLocation == true)).FirstOrDefault();
            if (item != null)
                return item.Id;
            else
                throw new NotImplementedException("ACT NUMBER " + actNumber + " DOES NOT HAVE BASE LOCATION!");
        }

        /// <summary>
        /// Returns XP, gold and mithril (as SP) for a finished quest, always in that order;
        /// GetInGameVideoRewardGold reads index 1 as gold. The amounts depend only on the quest's
        /// type and on the area level LevelHelper derives from the hero and the quest's LocationId.
        /// Primary quests get the most, Fight quests the least XP and base gold, and every other
        /// type, including Side, HorseRiding and Mercenary, takes the defaults.
        /// </summary>
        public static long[] GetQuestReward(Domain.Chars.Hero hero, QuestInfo quest)
        {
            // **** REWARD SYSTEM : XP+GOLD ****
            long XP = 0;
            // Share of one level's XP that is awarded: 0.5 by default, 1 for Primary, 0.3 for
            // Fight.
            var XPpct = 0.50F;

            if (quest.QuestType == XQConsts.QuestTypes.Primary)
                XPpct = 1;
            else if (quest.QuestType == XQConsts.QuestTypes.Fight)
                XPpct = 0.30F;

            // The area level comes from the hero and the quest's LocationId, so changing a quest's
            // LocationId in GetQuestInfo changes its rewards.
            var level = LevelHelper.GetRewardAreaLevel(hero, quest.LocationId);
            // A temporary Hero set to that level; the only reason for it is so that InitHeroXP
            // fills its XP thresholds for that level.
            var tempHero = new Hero(true) { CharLevel = level };
            HeroStatsHelper.InitHeroXP(tempHero);
            // XP span of one level: the XP needed to reach the next level minus the XP at which
            // this level starts. If those thresholds were 4000 and 5000, the span would be 1000.
            var levelXP = tempHero.NextLevelRequiredXP - tempHero.StartLevelRequiredXP;
            // The cast to long drops any fraction. With a 1000 span, a Primary quest gives 1000
            // XP, a Side quest 500 and a Fight quest 300.
            XP = (long)(levelXP * XPpct);
            int reward = 500;
            float k = 1.20F;
            int mithril = 1;
            // Gold and mithril settings by type: Primary 1500 base, factor 1.6, 3 mithril; Fight
            // 200 base, factor 1.4, 1 mithril; every other type 500 base, factor 1.2, 1 mithril.
            if (quest.QuestType == XQConsts.QuestTypes.Primary)
            { reward = 1500; k = 1.60F; mithril = 3; }
            else if (quest.QuestType == XQConsts.QuestTypes.Fight)
            { reward = 200; k = 1.40F; mithril = 1; }

            long gold = reward;
            // At level 1 or below the base is paid as a flat amount. Above that, the base is
            // multiplied by the factor and by the number of levels above 1, and the float result
            // is truncated to long. A Primary quest at level 5 gives 1.6 × 1500 × 4 = 9600; at
            // level 2 it gives 2400, a jump from the flat 1500 at level 1.
            if (level > 1)
            {
                gold = (long)(k * reward * (level - 1));
            }
            // The mithril count goes out unchanged as the third element.
            int SP = mithril;
            // Index 0 is XP, 1 is gold, 2 is mithril. The int mithril widens to long in the long
            // array.
            return new[] { XP, gold, SP };
        }

        /// <summary>
        /// Same result shape as GetQuestReward, for a mercenary quest. The level comes from
        /// LevelHelper.GetMercenaryRewardAreaLevel with the MercenaryQuestInfo itself rather than a
        /// location id. The settings are fixed: a quarter of a level's XP, base gold 300 with
        /// factor 1.4, and 2 mithril.
        /// </summary>
        public static long[] GetMercenaryQuestReward(Domain.Chars.Hero hero, MercenaryQuestInfo quest)
        {
            // **** REWARD SYSTEM : XP+GOLD ****
            long XP = 0;
            var XPpct = 0.25F;

            // The level is chosen from the mercenary quest record, so a mercenary QuestInfo's
            // LocationId is not used here.
            var level = LevelHelper.GetMercenaryRewardAreaLevel(hero, quest);
            var tempHero = new Hero(true) { CharLevel = level };
            HeroStatsHelper.InitHeroXP(tempHero);
            var levelXP = tempHero.NextLevelRequiredXP - tempHero.StartLevelRequiredXP;
            // With a 1000-XP level span this gives 250 XP.
            XP = (long)(levelXP * XPpct);
            int reward = 300;
            float k = 1.4F;
            int mithril = 2;
            // At level 1 the flat 300 is paid. At level 5 it is 1.4 × 300 × 4, about 1680 before
            // the cast truncates.
            long gold = reward;
            if (level > 1)
            {
                gold = (long)(k * reward * (level - 1));
            }
            int SP = mithril;
            return new[] { XP, gold, SP };
        }

        /// <summary>
        /// Returns gold only, as an int, scaled by how much of the ride was completed. pctComplete
        /// is read on a 0 to 100 scale: below 10 pays nothing, above 90 pays in full, and anything
        /// in between pays in proportion. The level comes from the quest's LocationId, as in
        /// GetQuestReward.
        /// </summary>
        public static int GetHorseQuestReward(Domain.Chars.Hero hero, QuestInfo quest, float pctComplete)
        {
            // Same area-level lookup as GetQuestReward, using the horse quest's LocationId (A1H1,
            // A2H1 or A3H1 in this table).
            var level = LevelHelper.GetRewardAreaLevel(hero, quest.LocationId);
            var reward = 400;
            float k = 560;
            // Level 1 or below keeps the flat 400. Above that the flat amount is discarded, and
            // gold is 560 per level above 1: level 2 pays 560 and level 5 pays 2240 at full
            // completion.
            long gold = reward;
            if (level > 1)
            {
                gold = (long)(k * (level - 1));
            }
            //Final rounding
            int rewardGold = 0;
            float pct = 0;
            // Exactly 10 is not below 10, so it pays 10 percent; exactly 90 pays 90 percent. Only
            // values above 90 round up to the full amount.
            if (pctComplete < 10)
            {
                pct = 0;
            }
            else if (pctComplete > 90)
            {
                pct = 1;
            }
            else { pct = pctComplete / 100; }

            // Convert.ToInt32 rounds the float product to the nearest integer, with ties to even,
            // rather than truncating. For example, level 3 gives 1120 gold, and 55 percent of that
            // is 616.
            rewardGold = Convert.ToInt32(gold * pct);
            // Amounts above 10 are rounded down to a multiple of 10, so 616 becomes 610. Amounts
            // of 10 or less are returned as they are.
            if (rewardGold > 10)
            { rewardGold -= (rewardGold % 10); }

            return rewardGold;
        }

        /// <summary>
        /// Reward for finishing an act, priced from the given quest's LocationId: half a level of
        /// XP, base gold 1500 with factor 2.0 per level above 1, and 5 mithril, the highest mithril
        /// of the reward methods. For example, area level 3 gives 2.0 × 1500 × 2 = 6000 gold.
        /// </summary>
        public static long[] GetActReward(Domain.Chars.Hero hero, QuestInfo quest)
        {
            // **** REWARD SYSTEM : XP+GOLD ****
            long XP = 0;
            var XPpct = 0.50F;

            var level = LevelHelper.GetRewardAreaLevel(hero, quest.LocationId);
            var tempHero = new Hero(true) { CharLevel = level };
            HeroStatsHelper.InitHeroXP(tempHero);
            var levelXP = tempHero.NextLevelRequiredXP - tempHero.StartLevelRequiredXP;
            // Same XP calculation as GetQuestReward at a fixed 0.5 share, so a 1000-XP level span
            // gives 500 XP.
            XP = (long)(levelXP * XPpct);
            int reward = 1500;
            float k = 2.0F;
            int mithril = 5;

            long gold = reward;
            // Level 1 or below pays the flat 1500; level 2 pays 3000.
            if (level > 1)
            {
                gold = (long)(k * reward * (level - 1));
            }

            int SP = mithril;
            return new[] { XP, gold, SP };
        }

        /// <summary>
        /// Bonus gold worth a tenth of the active quest's GetQuestReward gold, never below 300 and
        /// trimmed to a multiple of 5. It reads XQContext.Slot.Hero and the slot's
        /// ActiveQuest.Info, so both must be set when it is called.
        /// </summary>
        public static int GetInGameVideoRewardGold()
        {
            var rewards = GetQuestReward(XQContext.Slot.Hero, XQContext.Slot.ActiveQuest.Info);
            // rewards[1] is the gold element. Convert.ToInt32 rounds 10 percent of it to the
            // nearest integer.
            var gold = Convert.ToInt32(rewards[1] * 0.10F);
            // The floor is 300: a quest worth 2400 gold would give 240, which is raised to 300.
            if (gold < 300)
            {
                gold = 300;
            }
            // Trimmed down to a multiple of 5: 4321 gold gives 432 and then 430, while 9600 gives
            // 960 unchanged. The 300 floor is already a multiple of 5, so the trim leaves it
            // alone.
            gold -= (gold % 5);
            return gold;
        }

        /// <summary>
        /// Searches only the active act's mercenary list from MercenaryStatsHelper. An id from
        /// another act, or an unknown id, returns null through FirstOrDefault. This method does not
        /// assign Info, unlike GetEnabledMercenaryQuests.
        /// </summary>
        public static MercenaryQuestInfo GetMercenaryQuestById(string questId)
        {
            var actNum = XQContext.ActiveAct.ActNumber;
            var list = MercenaryStatsHelper.GetMercenaryQuestsInfo(actNum);
            // Matches QuestId exactly; if the list held the same id twice, the first entry would
            // win.
            return list.Where(x => (x.QuestId == questId)).FirstOrDefault();
        }

        /// <summary>
        /// Lists the mercenary quests the player can take now. A quest passes if it is unlocked by
        /// story progress, not already completed, and any quest it depends on is completed. Each
        /// survivor then gets its QuestInfo built by GetQuestInfo. It returns null, not an empty
        /// list, when there is no active act or quest.
        /// </summary>
        public static List<MercenaryQuestInfo> GetEnabledMercenaryQuests()
        {
            // Both the active act and the active quest must be set; otherwise control drops to the
            // null return at the end.
            if (XQContext.ActiveAct != null && XQContext.ActiveQuest != null)
            {
                var actNum = XQContext.ActiveAct.ActNumber;
                // Progress is measured by the current primary quest's QuestSequence, the running
                // number set in GetQuestInfo, not by whichever quest happens to be active.
                var currentQuestSeq = XQContext.GetCurrentPrimaryQuest().Info.QuestSequence;

                var list = MercenaryStatsHelper.GetMercenaryQuestsInfo(actNum);

                // MinQuestSeq 0 means always unlocked. Otherwise the quest needs progress at least
                // that far. For example, with the current primary at sequence 5, a quest requiring
                // 9 is dropped and one requiring 5 is kept.
                var enabledMercQuests = list.Where(x => (x.MinQuestSeq == 0 || currentQuestSeq >= x.MinQuestSeq)).ToList();

                // Walks backwards so that RemoveAt only shifts entries that have already been
                // checked; a forward loop would skip the element after each removal.
                for (var i = enabledMercQuests.Count - 1; i >= 0; i--)
                {
                    var mercQuest = enabledMercQuests[i];
                    // Completed quests are removed, so a mercenary quest is offered only until it
                    // is done.
                    if (XQContext.IsQuestCompleted(mercQuest.QuestId))
                    {
                        enabledMercQuests.RemoveAt(i);
                    }
                    else
                    {
                        // An empty DependOnQuestId means no dependency. Otherwise the named quest
                        // must already be completed.
                        if (!string.IsNullOrEmpty(mercQuest.DependOnQuestId) && (!XQContext.IsQuestCompleted(mercQuest.DependOnQuestId)))
                        {
                            enabledMercQuests.RemoveAt(i);
                        }
                    }
                }
                //Load quest infos
                foreach (var quest in enabledMercQuests)
                {
                    // Info is built fresh for each remaining quest and overwrites any value it
                    // held before. An id with no case in GetQuestInfo gets an Info with no tasks.
                    quest.Info = GetQuestInfo(quest.QuestId);
                }
                return enabledMercQuests;
            }
            // Reached only when the active act or quest is missing; callers must tell this null
            // apart from an empty list.
            return null;
        }
    }
}
