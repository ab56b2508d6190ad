using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Items
{
    /// <summary>
    /// Shows an ally's model.
    /// </summary>
    public class AllyDisplayEnv : MonoBehaviour
    {
        public void SetAlly(Ally ally)
        {
            throw new NotImplementedException("The menu scenes work: About, Act selection, Act complete, Ally hiring");
        }
    }
}
