// The "shop" scene (build index 5) as the engine would load it: the gift shop, the item shop, the odds
// panel, the gold shop with its purchases, built from the game's own components with blank art.
using UnityEngine;
using UnityEngine.UI;

public static class ShopScene
{
    /// <summary>
    /// Price of each item in the item shop, indexed by item type; its length also sets how many
    /// item pages Build makes, 8 here.
    /// </summary>
    public static readonly int[] ItemCosts = { 50, 80, 200, 80, 200, 80, 200, 300 };

    /// <summary>
    /// Builds the shop in its starting state: each panel other than mainShop is made and then
    /// deactivated, so only the main shop shows on load.
    /// </summary>
    public static void Build()
    {
        GameObject canvas = Scenes.UI("Canvas", null);
        shopPage shop = canvas.AddComponent<shopPage>();
        canvas.AddComponent<SavingGame>();
        shop.locked = new Material { name = "locked" };
        shop.collect_p = new Material { name = "collect_p" };

        // The money bar with its back button, taken from the main scene builder.
        moneyShop money = MainScene.Money(canvas, canvas, MainScene.Loading(canvas));
        Scenes.Button("back", money.gameObject, money.back);

        shop.mainShop = Scenes.UI("mainShop", canvas);
        // The gift stand; its box holds the SkinnedMeshRenderer kept as giftObj, and ShopTests
        // expect Canvas/mainShop/gift/box active again after a gift is opened.
        GameObject giftStand = Scenes.Obj("gift", shop.mainShop);
        giftStand.AddComponent<Animation>();
        shop.giftObj = Scenes.Obj("box", giftStand);
        shop.giftObj.AddComponent<SkinnedMeshRenderer>();
        Scenes.Obj("lid", giftStand);
        GameObject giftPanel = Scenes.UI("Image (6)", shop.mainShop);
        shop.buyGiftBT = Scenes.Button("Button", giftPanel, shop.buyGift);
        shop.gift = Scenes.UI("giftNum", giftPanel).AddComponent<Text>();
        Scenes.Button("openItemShop", shop.mainShop, shop.openItemShop);
        Scenes.Button("openGiftInfo", shop.mainShop, shop.openGiftInfo);
        shop.bt = Scenes.Button("watchAds", shop.mainShop, shop.watchAds);

        giftOpen opening = shop.mainShop.AddComponent<giftOpen>();
        shop.giftOpenUI = Scenes.UI("giftOpen", canvas);
        Scenes.UI("bg", shop.giftOpenUI);
        opening.giftLight = Scenes.UI("light", shop.giftOpenUI);
        shop.itemAppear = Scenes.UI("result", shop.giftOpenUI);
        opening.giftText = Scenes.UI("giftText", shop.itemAppear).AddComponent<Text>();
        Scenes.Button("ok", shop.itemAppear, shop.openGiftOver);
        shop.itemAppear.SetActive(false);
        opening.spwanPos = Scenes.UI("spawn", shop.giftOpenUI).transform;
        opening.font = new Font();
        // Gift rewards: 81 monster models and 8 item models, one prefab per index, for the gift
        // opening to spawn under spwanPos.
        opening.monsters = new GameObject[81];
        for (int i = 0; i < opening.monsters.Length; i++) opening.monsters[i] = Host.Prefab("monster " + i);
        opening.items = new GameObject[8];
        for (int i = 0; i < opening.items.Length; i++) opening.items[i] = Host.Prefab("item " + i);
        shop.giftOpenUI.SetActive(false);
        // The open button gets two listeners, shopPage.openGift and then giftOpen.openGift;
        // UnityEvent calls runtime listeners in the order they were added.
        shop.openGiftBT = Scenes.Button("openGift", giftPanel, shop.openGift);
        shop.openGiftBT.onClick.AddListener(opening.openGift);

        shop.giftInfo = Scenes.UI("giftInfo", canvas);
        Scenes.Button("close", shop.giftInfo, shop.closeGiftInfo);
        Scenes.Button("openPercentageInfo", shop.giftInfo, shop.openPercentageInfo);
        shop.giftInfo.SetActive(false);
        shop.percentageInfo = Scenes.UI("percentageInfo", canvas);
        percentageChange odds = shop.percentageInfo.AddComponent<percentageChange>();
        odds.percentage = new Text[3];
        // Three text fields that the odds panel fills in, read in this order by the odds test.
        for (int i = 0; i < 3; i++) odds.percentage[i] = Scenes.UI("odds" + i, shop.percentageInfo).AddComponent<Text>();
        Scenes.Button("close", shop.percentageInfo, shop.closePercentageInfo);
        shop.percentageInfo.SetActive(false);

        shop.ItemShop = Scenes.UI("ItemShop", canvas);
        shop.ItemBar = Scenes.UI("bar", shop.ItemShop).AddComponent<Scrollbar>();
        shop.ItemNum = Scenes.UI("items", shop.ItemShop).transform;
        // One page per item type, each an ItemShop with its type and cost, a buy button under
        // price and an owned count text.
        for (int i = 0; i < ItemCosts.Length; i++)
        {
            GameObject page = Scenes.UI("item" + i, shop.ItemNum.gameObject);
            ItemShop item = page.AddComponent<ItemShop>();
            item.itemType = i;
            item.cost = ItemCosts[i];
            Scenes.UI("picture", page);
            Scenes.Button("buy", Scenes.UI("price", page), item.buyItem);
            Scenes.UI("owned", page).AddComponent<Text>();
        }
        // The shop opens on page 1 with the left arrow hidden; arrowL and arrowR page through the
        // item pages.
        shop.arrow = new[] { Scenes.Button("arrowL", shop.ItemShop, shop.arrowL).gameObject, Scenes.Button("arrowR", shop.ItemShop, shop.arrowR).gameObject };
        shop.arrow[0].SetActive(false);
        shop.itemPos = 1;
        Scenes.Button("close", shop.ItemShop, shop.closeItemShop);
        shop.ItemShop.SetActive(false);
    }
}
