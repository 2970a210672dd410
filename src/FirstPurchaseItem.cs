/*
 * Shows one unlock item as a buy button and starts its purchase. FillInfo must run before a click.
 * It stores the record, sets the availability flags from goodCount and picks the record to
 * display: either the item itself or the one named by firstPurchaseUnlock. Start links the button
 * click to OnPurchase, which bills the displayed record's purchaseId. BuySucceeded then grants the
 * stored item, fires purchaseReward and logs an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using System.Collections.Generic;

public class FirstPurchaseItem : SDKComponent
{
    public GDEUnLockItemData item;
    public Text addText;
    public Text priceText;

    public Image icon;
    public GDEUnLockItemData sellPromotionInfoItem;
    public Text promotionInfoPriceText;
    public GameObject promotionInfoRoot;
    
    public List<GameObject> availableFlags = new List<GameObject>();
    public List<GameObject> unavailableFlags = new List<GameObject>();

    public List<ItemTypeIcon> iconTypes = new List<ItemTypeIcon>();
    [System.Serializable]
    public class ItemTypeIcon
    {
        public GameDataEditor.GDEItemTypeDataKeys type;
        public Image icon;
    }
    public UnityEngine.Events.UnityEvent purchaseReward = new UnityEngine.Events.UnityEvent();
    
    public void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(OnPurchase);
    }

    public void FillInfo(GDEUnLockItemData data)
    {
        this.item = data;
        
        if (this.promotionInfoPriceText != null)
        {
            // This text takes the stored item's own price, while priceText below takes the
            // displayed record's price.
            this.promotionInfoPriceText.text = UnlockTypePanel.GetUsdPrice(this.item.usd);
        }

        // Only a goodCount of zero marks the item as not sellable; any other value counts as
        // sellable.
        bool isSellable = this.item.goodCount != 0;
        SetAvailbale(isSellable);

        if (string.IsNullOrEmpty(data.firstPurchaseUnlock))
        {
            sellPromotionInfoItem = data;
            // With no linked record, the item displays itself and the promotion block is hidden.
            ToggleActive(this.promotionInfoRoot, false);
        }
        else
        {
            GDEDataExtensions.TryGetCustom<GDEUnLockItemData>(data.firstPurchaseUnlock, out this.sellPromotionInfoItem);
            // The promotion block shows only while the item is sellable.
            ToggleActive(this.promotionInfoRoot, isSellable);
        }

        if (iconTypes.Count > 0)
        {
            SetIconState(sellPromotionInfoItem);
        }

        this.icon.sprite = Resources.Load<Sprite>(sellPromotionInfoItem.firstPurchaseIcon);
        this.icon.SetNativeSize();
        this.priceText.text = UnlockTypePanel.GetUsdPrice(sellPromotionInfoItem.usd);
        // Cash packs show their coin amount; every other type shows its info text.
        if (sellPromotionInfoItem.itemType.Key == GameDataEditor.GDEItemTypeDataKeys.CashPack.ToString())
        {
            this.addText.text = sellPromotionInfoItem.coin.ToString();
        }
        else
        {
            this.addText.text = sellPromotionInfoItem.info;
        }

        // The object is renamed to the displayed record's key, and BuySucceeded includes that name
        // in its log.
        this.gameObject.name = sellPromotionInfoItem.Key;
    }

    public void SetAvailbale(bool flag)
    {
        ToggleActive(availableFlags, flag);
        ToggleActive(unavailableFlags, !flag);
    }

    private static void ToggleActive(List<GameObject> list,bool flag)
    {
        // A null list, or null entries inside it, are skipped.
        if (list == null)
        {
            return;
        }
        
        for (int i = 0; i < list.Count;i++)
        {
            ToggleActive(list[i], flag);
        }
    }

    private static void ToggleActive(GameObject obj, bool flag)
    {
        if (obj != null && obj.activeSelf != flag)
        {
            obj.SetActive(flag);
        }
    }

    public void SetIconState(GDEUnLockItemData data)
    {
        Image target = null;
        for (int i = 0; i < iconTypes.Count;i++)
        {
            // Matches the enum name against the record's item-type key; if several entries match,
            // the last one wins.
            if (iconTypes[i].type.ToString() == data.itemType.Key)
            {
                target = iconTypes[i].icon;
            }
        }
        if (target != null)
        {
            // A match replaces the icon field, so FillInfo then sets the sprite on that Image.
            // With no match, every typed icon other than the current one is hidden.
            icon = target;
        }
        else
        {
            target = icon;
        }

        for(int i = 0; i < iconTypes.Count; i++)
        {
            bool flag = iconTypes[i].icon == target;
            if (iconTypes[i].icon.gameObject.activeSelf != flag)
            {
                iconTypes[i].icon.gameObject.SetActive(flag);
            }
        }
    }

    public void OnPurchase()
    {
        // Same rule as isSellable in FillInfo: a zero goodCount blocks billing.
        if (this.item.goodCount == 0)
            return;
        SDKManager.Instance().BillItem(this, sellPromotionInfoItem.purchaseId);
    }


    public override void BuySucceeded()
    {
        Debug.Log(gameObject.name + "-> purchased");
        // Grants the stored item, not the linked record that was billed.
        Main.SellUnlockItems(this.item);
        if (purchaseReward != null)
        {
            purchaseReward.Invoke();
        }

        GoogleAnalyticsV4.instance.LogEvent(">>Scene:" + Application.loadedLevelName + ">>FirstPurchasePanel",
            Application.loadedLevelName, "this.gameObject.name:" + gameObject.name + ":" + item.purchaseId + ":" + UnlockTypePanel.GetUsdPrice(item.usd), 0);
    }

}
