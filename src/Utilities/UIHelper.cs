using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Utilities
{
    public static class UIHelper
    {
        /// <summary>
        /// Destroys every child of the transform.
        /// </summary>
        public static void DestroyChildren(Transform parent)
        {
            throw new NotImplementedException("Hero stats, the character sheet and the rename dialog work");
        }

        /// <summary>
        /// A play time as the act screens show it.
        /// </summary>
        public static string GetPlayTimeString(long ticks)
        {
            throw new NotImplementedException("The menu scenes work: About, Act selection, Act complete, Ally hiring");
        }

        /// <summary>
        /// Makes the buttons of the object play the click sound.
        /// </summary>
        public static void InitComponentSfx(GameObject go)
        {
            throw new NotImplementedException("Equipment and gem panels work: item details, item lists, gem lists and gem details");
        }

        /// <summary>
        /// Sets the text of the button's label.
        /// </summary>
        public static void SetButtonText(Button button, string text)
        {
            throw new NotImplementedException("Equipment and gem panels work: item details, item lists, gem lists and gem details");
        }
    }
}
