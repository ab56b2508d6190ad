using System;
using UnityEngine;
using Object = UnityEngine.Object;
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
            foreach (Transform child in parent)
            {
                Object.Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// A play time as the act screens show it.
        /// </summary>
        public static string GetPlayTimeString(long ticks)
        {
            // Hours, minutes and seconds, e.g. "1:05:09"; the hours keep counting past a day.
            TimeSpan time = TimeSpan.FromTicks(ticks);
            return string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Makes the buttons of the object play the click sound.
        /// </summary>
        public static void InitComponentSfx(GameObject go)
        {
            AudioSource sfx = go.GetComponent<AudioSource>();
            if (sfx == null)
            {
                sfx = go.AddComponent<AudioSource>();
                sfx.clip = Resources.Load<AudioClip>(ButtonClickSfx);
            }

            foreach (Button button in go.GetComponentsInChildren<Button>(true))
            {
                // Removed first, so a button wired before keeps one listener when the panel is
                // set up again.
                button.onClick.RemoveListener(sfx.Play);
                button.onClick.AddListener(sfx.Play);
            }
        }

        private const string ButtonClickSfx = "Sfx/ButtonClick";

        /// <summary>
        /// Sets the text of the button's label.
        /// </summary>
        public static void SetButtonText(Button button, string text)
        {
            Text label = button.gameObject.GetComponentInChildren<Text>(true);
            if (label != null)
                label.text = text;
        }
    }
}
