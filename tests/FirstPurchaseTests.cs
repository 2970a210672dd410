/*
 * Each test lays out a fresh panel through Program.LayOutPanel, fills it from the kept game data
 * and checks one stage: the buttons made and their order, what each button shows from its entry,
 * or how a click's payment, reward and stock interact.
 */
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

// The game data is shared: only the purchase test reads CoinPack's stock.
public class FirstPurchaseTests
{
    [Fact]
    public void CreateItemsListsTheSortedOffersInButtonsOfTheirOwn()
    {
        FirstPurchaseFill panel = Program.LayOutPanel();
        panel.CreateItems();
        FirstPurchaseItem[] buttons = panel.itemButtons.ToArray();

        Assert.Equal(new[] { "Hero", "CoinPack", "NoAds" }, buttons.Select(button => button.gameObject.name));
        Assert.False(panel.itemPrefab.gameObject.activeSelf);
        // Three different Text objects show that each button is a separate copy with its own
        // children.
        Assert.Equal(3, buttons.Select(button => button.addText).Distinct().Count());
        panel.CreateItems();
        // A second fill keeps the same buttons in the same order instead of adding more.
        Assert.Equal(buttons, panel.itemButtons);
    }

    [Fact]
    public void FillInfoShowsTheLinkedEntryTheTypeIconAndTheStock()
    {
        FirstPurchaseFill panel = Program.LayOutPanel();
        panel.CreateItems();
        FirstPurchaseItem hero = panel.itemButtons[0], coinPack = panel.itemButtons[1], noAds = panel.itemButtons[2];

        Assert.Equal("$4.99 $9.99 hero", hero.priceText.text + " " + hero.promotionInfoPriceText.text + " " + hero.icon.sprite.name);
        Assert.Equal((true, true), (hero.promotionInfoRoot.activeSelf, hero.availableFlags[0].activeSelf));
        Assert.Equal("500 coins", coinPack.addText.text + " " + coinPack.icon.sprite.name);
        Assert.Same(coinPack.iconTypes[0].icon, coinPack.icon);
        Assert.True(coinPack.icon.gameObject.activeSelf);
        Assert.Equal((false, true), (noAds.availableFlags[0].activeSelf, noAds.unavailableFlags[0].activeSelf));
    }

    [Fact]
    public void AClickGrantsTheOfferOnlyOncePaidAndNotWhenSoldOut()
    {
        FirstPurchaseFill panel = Program.LayOutPanel();
        panel.CreateItems();
        FirstPurchaseItem coinPack = panel.itemButtons[1];
        coinPack.Start();
        // Main.coins is static and keeps any earlier gains, so the checks compare against the
        // value read here.
        int rewards = 0, coins = Main.coins;
        coinPack.purchaseReward.AddListener(() => rewards++);
        UnityEvent click = coinPack.gameObject.GetComponent<Button>().onClick;

        click.Invoke();
        // The store answers unpaid by default, so there is no reward, coins are unchanged and the
        // stock is still 1.
        Assert.Equal((0, coins, 1), (rewards, Main.coins, coinPack.item.goodCount));
        AppStore.answersPaid = true;
        click.Invoke();
        // Once paid, the entry's 500 coins are added and its stock drops from 1 to 0.
        Assert.Equal((1, coins + 500, 0), (rewards, Main.coins, coinPack.item.goodCount));
        click.Invoke();
        // A third click changes nothing, even though the store still answers paid, because the
        // stock is 0.
        Assert.Equal((1, coins + 500, 0), (rewards, Main.coins, coinPack.item.goodCount));
    }
}
