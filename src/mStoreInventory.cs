/*
 * Catalog of star packs: constant IDs, star counts and prices for packs 0 to 4 plus a currency ID.
 * The constructor fills the items dictionary, which maps each pack ID to its star count. Pack 0
 * maps to zero stars and has no price constant.
 */
using System.Collections.Generic;

public class mStoreInventory {

    public const string SHOP_PACK_0_ID = "shop_pack_0";
    public const int SHOP_PACK_0_COUNT = 0;

	public const string SHOP_PACK_1_ID = "shop_pack_1";
	public const int SHOP_PACK_1_COUNT = 10;
	public const float SHOP_PACK_1_PRICE = 0.99f;

	public const string SHOP_PACK_2_ID = "shop_pack_2";
	public const int SHOP_PACK_2_COUNT = 25;
	public const float SHOP_PACK_2_PRICE = 1.99f;

	public const string SHOP_PACK_3_ID = "shop_pack_3";
	public const int SHOP_PACK_3_COUNT = 50;
	public const float SHOP_PACK_3_PRICE = 2.99f;

	public const string SHOP_PACK_4_ID = "shop_pack_4";
	public const int SHOP_PACK_4_COUNT = 100;
	public const float SHOP_PACK_4_PRICE = 3.99f;

	public const string SHOP_CURRENCY_ID = "currency_shop";

	public Dictionary<string, int> items;

	public mStoreInventory () {
		items = new Dictionary<string, int> ();

		// Dictionary.Add throws on a duplicate key, so each pack ID must stay unique.
		items.Add (SHOP_PACK_0_ID, SHOP_PACK_0_COUNT);
		items.Add (SHOP_PACK_1_ID, SHOP_PACK_1_COUNT);
		items.Add (SHOP_PACK_2_ID, SHOP_PACK_2_COUNT);
		items.Add (SHOP_PACK_3_ID, SHOP_PACK_3_COUNT);
		items.Add (SHOP_PACK_4_ID, SHOP_PACK_4_COUNT);
	}
}
