using GameDataEditor;

public class Main
{
    public static int coins;

    /// <summary>
    /// Gives the player a bought entry. A one-time offer then shows sold out at the next fill.
    /// </summary>
    public static void SellUnlockItems(GDEUnLockItemData item)
    {
        coins += item.coin;
        if (item.goodCount > 0)
        {
            item.goodCount--;
        }
    }
}
