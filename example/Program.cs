/*
 * Builds by hand the object tree a scene would hold: a panel and one template button whose texts,
 * icon, promotion group, stock flags and CashPack type icon are all children of the template. Main
 * then has the panel turn the game data into buttons, starts each one, prints what it shows and
 * clicks the first.
 */
using System;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

// The start does the engine's part: lays out the panel, fills it, starts the buttons, clicks one.
public class Program
{
    // The panel's own transform holds the buttons, with the button template under it.
    public static FirstPurchaseFill LayOutPanel()
    {
        FirstPurchaseFill panel = new GameObject("Panel").AddComponent<FirstPurchaseFill>();
        panel.itemParent = panel.transform;
        GameObject template = Child("Template", panel.gameObject);
        template.AddComponent<Button>();
        // The template is both the prefab and the item being wired here. Because every part below
        // is a child of it, each copy gets references to its own parts rather than to the
        // template's.
        FirstPurchaseItem item = panel.itemPrefab = template.AddComponent<FirstPurchaseItem>();
        item.addText = Child("Add", template).AddComponent<Text>();
        item.priceText = Child("Price", template).AddComponent<Text>();
        item.icon = Child("Icon", template).AddComponent<Image>();
        item.promotionInfoRoot = Child("Promotion", template);
        item.promotionInfoPriceText = Child("Price", item.promotionInfoRoot).AddComponent<Text>();
        item.availableFlags.Add(Child("OnSale", template));
        item.unavailableFlags.Add(Child("SoldOut", template));
        item.iconTypes.Add(new FirstPurchaseItem.ItemTypeIcon { type = GDEItemTypeDataKeys.CashPack, icon = Child("CashPack", template).AddComponent<Image>() });
        return panel;
    }

    private static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    public static void Main()
    {
        FirstPurchaseFill panel = LayOutPanel();
        panel.CreateItems();
        foreach (FirstPurchaseItem button in panel.itemButtons)
        {
            button.Start();
            string offer = button.promotionInfoRoot.activeSelf ? $" (offer {button.promotionInfoPriceText.text})" : "";
            Console.WriteLine($"{button.gameObject.name}: {button.addText.text} for {button.priceText.text}{offer}, icon "
                + (button.icon.sprite?.name ?? "none") + (button.availableFlags[0].activeSelf ? ", on sale" : ", sold out"));
        }
        // Invoke runs only the listeners added so far, so this click has to come after the loop
        // that starts every button.
        panel.itemButtons[0].gameObject.GetComponent<Button>().onClick.Invoke();
    }
}
