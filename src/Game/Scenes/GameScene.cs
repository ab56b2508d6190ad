using UnityEngine;
using UnityEngine.SceneManagement;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    /// <summary>
    /// The scene where the game is played.
    /// </summary>
    public class GameScene : MonoBehaviour
    {
        /// <summary>
        /// The running game scene.
        /// </summary>
        public static GameScene Instance;

        public string SceneLocationId;

        /// <summary>
        /// The ally playing beside the hero; null when the hero plays alone.
        /// </summary>
        [HideInInspector]
        public Ally PartyAlly;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            if (XQContext.Slot == null) XQContext.StartGame();
            SceneLocationId = XQContext.Slot.LocationId;
            PartyAlly = XQContext.Slot.ActiveAlly;
        }

        /// <summary>
        /// Opens the ally hiring screen on top of this scene.
        /// </summary>
        public void ButtonAlliesClicked()
        {
            SceneManager.LoadScene("AllySelectionScene", LoadSceneMode.Additive);
        }

        /// <summary>
        /// After the ally hiring screen: a newly hired ally joins the party.
        /// </summary>
        public void HandleAlliesSelectionClosed(bool isAllyChanged)
        {
            if (isAllyChanged)
                PartyAlly = XQContext.Slot.ActiveAlly;
        }
    }
}
