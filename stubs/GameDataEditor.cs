// A stand-in for the Game Data Editor plug-in: Resources/gde_data.json is read once and kept, so
// a change to an entry is seen by every later look-up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameDataEditor;

public enum GDEItemTypeDataKeys { CashPack, Hero, NoAds }

public class GDEItemTypeData
{
    public string Key;
}

public class GDEUnLockItemData
{
    public string Key, firstPurchaseUnlock, firstPurchaseIcon, info, purchaseId;
    public GDEItemTypeData itemType;
    public int firstPurchaseListOrder, goodCount, coin;
    public float usd;
}

public static class GDEDataExtensions
{
    private static List<GDEUnLockItemData> entries = JsonSerializer.Deserialize<List<GDEUnLockItemData>>(
        File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "gde_data.json")),
        new JsonSerializerOptions { IncludeFields = true });

    // A new list of the same entries, so a caller may remove from it.
    public static List<T> GetDataList<T>()
    {
        return entries.OfType<T>().ToList();
    }

    public static bool TryGetCustom<T>(string key, out T value) where T : class
    {
        value = entries.Find(entry => entry.Key == key) as T;
        return value != null;
    }
}
