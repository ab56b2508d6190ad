using System;
using UnityEngine;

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

        public void HandleAlliesSelectionClosed(bool isAllyChanged)
        {
            throw new NotImplementedException("The menu scenes work: About, Act selection, Act complete, Ally hiring");
        }
    }
}
