using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Items
{
    /// <summary>
    /// Shows an ally's model.
    /// </summary>
    public class AllyDisplayEnv : MonoBehaviour
    {
        private GameObject model;

        /// <summary>
        /// Replaces the model shown with the ally's, a child named after its type; null shows none.
        /// </summary>
        public void SetAlly(Ally ally)
        {
            if (model != null)
            {
                Destroy(model);
                model = null;
            }
            if (ally != null)
            {
                model = new GameObject(ally.AllyType.ToString());
                model.transform.SetParent(transform, false);
            }
        }
    }
}
