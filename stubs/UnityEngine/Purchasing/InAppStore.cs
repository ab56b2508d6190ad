// Stand-in for the in-app store, always unpaid: nothing is owned unless a test marks it owned.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class InAppStore
    {
        private static readonly HashSet<string> owned = new HashSet<string>();

        public static bool IsAvailable { get; set; } = true;

        public static bool IsOwned(string productId)
        {
            return productId != null && owned.Contains(productId);
        }

        public static void MarkOwned(string productId)
        {
            if (productId != null)
            {
                owned.Add(productId);
            }
        }

        /// <summary>
        /// Forgets every owned product and makes the store available again.
        /// </summary>
        public static void Reset()
        {
            owned.Clear();
            IsAvailable = true;
        }
    }
}
