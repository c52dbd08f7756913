// Plain stand-in for the app store's billing service, which cannot be reached here. It knows the
// products and their price texts. A purchase answers unpaid, unless a test's own call (AnswerPaid)
// says otherwise; a restore lists only what a test's own call (MarkOwned) marked as owned.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Store
{
    public static class AppStore
    {
        private static readonly Dictionary<string, string> prices = new Dictionary<string, string>
        {
            { "shop_pack_0", "$1.99" },
            { "shop_pack_1", "$0.99" },
            { "shop_pack_2", "$1.99" },
            { "shop_pack_3", "$2.99" },
            { "shop_pack_4", "$3.99" },
        };
        private static readonly HashSet<string> paid = new HashSet<string>();
        private static readonly HashSet<string> owned = new HashSet<string>();

        public static void Connect(string[] productIds, Action<string[]> onPrices) =>
            onPrices(productIds.Select(id => prices[id]).ToArray());

        public static void Purchase(string productId, Action<bool> onResult)
        {
            bool isPaid = paid.Contains(productId);
            Console.WriteLine("Store: " + productId + (isPaid ? " paid" : " not paid"));
            onResult(isPaid);
        }

        public static void RestorePurchases(Action<string[]> onOwned) => onOwned(owned.ToArray());

        /// <summary>For tests only: the store answers a purchase of this product as paid.</summary>
        public static void AnswerPaid(string productId) => paid.Add(productId);

        /// <summary>For tests only: a restore lists this product as owned.</summary>
        public static void MarkOwned(string productId) => owned.Add(productId);

        /// <summary>For tests only: nothing paid, nothing owned.</summary>
        public static void Clear()
        {
            paid.Clear();
            owned.Clear();
        }
    }
}
