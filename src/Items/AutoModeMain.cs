using UnityEngine;

namespace Zenvodor.XQuestARPG1.Items
{
    /// <summary>
    /// Marks a scene that plays itself in auto mode.
    /// </summary>
    public class AutoModeMain : MonoBehaviour
    {
    }
}
