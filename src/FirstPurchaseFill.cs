/*
 * Builds the first-purchase list. It loads every unlock-item record, drops those with a negative
 * firstPurchaseListOrder and sorts the rest ascending by that order. It then fills one button per
 * record, reusing entries already in itemButtons and cloning itemPrefab for missing or null slots.
 * Buttons past items.Count are left untouched.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine.UI;

public class FirstPurchaseFill : MonoBehaviour
{
    public FirstPurchaseItem itemPrefab;
    public Transform itemParent;
    public List<GDEUnLockItemData> items = new List<GDEUnLockItemData>();
    public List<FirstPurchaseItem> itemButtons = new List<FirstPurchaseItem>();
    public void CreateItems()
    {
        items = GDEDataExtensions.GetDataList<GDEUnLockItemData>();

        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].firstPurchaseListOrder < 0)
            {
                items.RemoveAt(i);
                // Stepping back after RemoveAt keeps the index on the element that shifted into
                // slot i, so adjacent negative entries are all removed.
                i--;
            }
        }

        items.Sort(delegate (GDEUnLockItemData a, GDEUnLockItemData b)
        {
            // Subtraction comparator: orders 3 and 1 give 2, so the record with order 1 sorts
            // first.
            return a.firstPurchaseListOrder - b.firstPurchaseListOrder;
        });

        // The template is hidden only when it sits under itemParent, so it does not appear as an
        // extra entry.
        if (itemPrefab.transform.parent == itemParent)
        {
            itemPrefab.gameObject.SetActive(false);
        }

        for (int i = 0; i < items.Count; i++)
        {
            FirstPurchaseItem buttonData = null;
            if (itemButtons.Count <= i || itemButtons[i] == null)
            {
                buttonData = Instantiate(itemPrefab);
                buttonData.gameObject.SetActive(true);
                buttonData.transform.parent = itemParent;
                buttonData.transform.localScale = itemPrefab.transform.localScale;

                if(itemButtons.Count <= i) 
                    itemButtons.Add(buttonData);
                else
                    itemButtons[i] = buttonData;

                // Placing the clone at sibling index i keeps the on-screen order matching the
                // sorted list.
                buttonData.transform.SetSiblingIndex(i);
            }
            else
            {
                buttonData = itemButtons[i];
            }
            buttonData.FillInfo(items[i]);
        }
    }
}
