using UnityEngine;
using System.Collections.Generic;

namespace Soomla.Store.ValmeraAssets {
    /// <summary>
    /// Soomla catalogue: one gold currency, three gold packs and a lifetime no-ads item.
    /// </summary>
    public class ValmeraStoreAssets : IStoreAssets {

        /** Static Virtual Goods **/

        public const string GOLD_CURRENCY_ITEM_ID = "gold_currency_id";

        /** Static Virtual Currency Packs **/

        public const string GOLD_PACK_PRODUCT_ID = "com.dorvevio.na.store.goldpack";
        /// <summary>
        /// The market product ids must match those registered in the store, or purchases fail.
        /// </summary>
        public const string GOLD_PACK_BIG_PRODUCT_ID = "com.dorvevio.na.store.biggoldpack";
        public const string GOLD_PACK_BIG_12000_PRODUCT_ID = "com.dorvevio.na.store.biggoldpack12000";

        /** Static Non-Consumable Items **/

        public const string NO_ADS_LIFETIME_PRODUCT_ID = "com.dorvevio.dragonsaiyan.store.removeads";

        /** Virtual Currencies **/

        public static VirtualCurrency GOLD_CURRENCY = new VirtualCurrency(
            "Gold", // name
            "Gold", // description
            GOLD_CURRENCY_ITEM_ID // item id
        );

        /** Virtual Currency Packs **/

        public static VirtualCurrencyPack GOLD_PACK = new VirtualCurrencyPack(
            "2000 Golds", // name
            "2000 Golds", // description
            "gold_pack_id", // item id
            2000, // number of currencies in the pack
            GOLD_CURRENCY_ITEM_ID, // the currency associated with this pack
            new PurchaseWithMarket(GOLD_PACK_PRODUCT_ID, 0.99)
        );

        /// <summary>
        /// Its 4.88 price matches the "$4.88" text set in StoreController.Start.
        /// </summary>
        public static VirtualCurrencyPack GOLD_PACK_BIG = new VirtualCurrencyPack(
            "12000 Golds", // name
            "12000 Golds", // description
            "gold_pack_big_id", // item id
            12000, // number of currencies in the pack
            GOLD_CURRENCY_ITEM_ID, // the currency associated with this pack
            new PurchaseWithMarket(GOLD_PACK_BIG_PRODUCT_ID, 4.88)
        );
        
        /// <summary>
        /// Listed in GetCurrencyPacks, but no shown buy button uses it.
        /// </summary>
        public static VirtualCurrencyPack GOLD_PACK_BIG_12000 = new VirtualCurrencyPack(
            "12000 Golds", // name
            "12000 Golds", // description
            "gold_pack_big_12000_id", // item id
            12000, // number of currencies in the pack
            GOLD_CURRENCY_ITEM_ID, // the currency associated with this pack
            new PurchaseWithMarket(GOLD_PACK_BIG_12000_PRODUCT_ID, 4.99)
        );

        /** Virtual Categories **/

        // The Virtual Categories are only for display purposes, in this
        // store they are not being used.
        public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
            "General", new List<string>(new string[] { }));

        /** Lifetime VGs **/

        // Note: Create non-consumable items using LifetimeVG with PurchaseType of PurchaseWithMarket

        public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
            "No Ads", // name
            "No More Ads!", // description
            "no_ads", // item id
            new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, 2.88)
        );

        /** IStoreAssets **/

        public int GetVersion() {
            // Soomla compares this value to decide whether to reload the stored catalogue, so it
            // must be raised whenever the items change.
            return 0;
        }

        public VirtualCurrency[] GetCurrencies() {
            return new VirtualCurrency[]{GOLD_CURRENCY};
        }

        public VirtualGood[] GetGoods() {
            return new VirtualGood[] { NO_ADS_LTVG};
        }

        public VirtualCurrencyPack[] GetCurrencyPacks() {
            // Only packs returned here can be bought through StoreInventory.
            return new VirtualCurrencyPack[] { GOLD_PACK, GOLD_PACK_BIG, GOLD_PACK_BIG_12000};
        }

        public VirtualCategory[] GetCategories() {
            return new VirtualCategory[] { GENERAL_CATEGORY };
        }
    }
}
