/*
 * Draws one item slot by instantiating a shared prefab under this object and keeping its icon,
 * frame, background, name and count parts. SetItem fills the slot, and each inspector flag decides
 * whether its part is written and shown. SetLock and SetEmpty switch the slot to a locked or blank
 * look. Clicks on the prefab's button are passed on to onClick. Awake has to run before any Set
 * method, because the part references are filled in there.
 */
using Firefly.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Firefly.Core.Data;
using Firefly.Core.Variant;
using Firefly.Unity.Utility;

public class ItemController : MonoBehaviour
{
    public bool showname = true;
    public bool showqual = true;
    public bool shownum = true;
    public bool updatenum = false;
    public bool showdetail = false;
    private Image itemqual;
    private Image itemback;
    private Image itemicon;
    private Text itemname;
    private Text itemnum;
    private bool equip = false;
    public Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();
    /// <summary>
    /// Frame sprites are indexed by quality, so quality 0 to 4 selects the first to fifth entry.
    /// Any other quality throws IndexOutOfRangeException in SetItem.
    /// </summary>
    private string[] qualsprite = new string[] { "ui/Texture/Item_Icon_1/Item_Icon_KuangLv1", "ui/Texture/Item_Icon_1/Item_Icon_KuangLv2", "ui/Texture/Item_Icon_1/Item_Icon_KuangLv3", "ui/Texture/Item_Icon_1/Item_Icon_KuangLv4", "ui/Texture/Item_Icon_1/Item_Icon_KuangLv5" };
    /// <summary>
    /// Background sprites use the same indexing as qualsprite, so one quality value picks a
    /// matching frame and background.
    /// </summary>
    private string[] backsprite = new string[] { "ui/Texture/Item_Icon_1/Item_Icon_Lv1", "ui/Texture/Item_Icon_1/Item_Icon_Lv2", "ui/Texture/Item_Icon_1/Item_Icon_Lv3", "ui/Texture/Item_Icon_1/Item_Icon_Lv4", "ui/Texture/Item_Icon_1/Item_Icon_Lv5" };
    private const int goldItemID = 10001;
    private const int diamondItemID = 10002;
    private PersistID BindPid = PersistID.Empty;
    // Use this for initialization
    void Awake()
    {
        GameObject cell = Resources.Load<GameObject>("ui/item_compent");
        GameObject newObj = GameObject.Instantiate(cell, this.transform);
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        // The parts are looked up by child name inside the new instance, while the background
        // image sits on its root.
        itemicon = UnityUtil.GetComponent<Image>(newObj, "icon");
        itemback = newObj.GetComponent<Image>();
        itemqual = UnityUtil.GetComponent<Image>(newObj, "qual");
        itemname = UnityUtil.GetComponent<Text>(newObj, "name");
        itemnum = UnityUtil.GetComponent<Text>(newObj, "num");
        // Visibility is taken from the flags as they stand at Awake. A later change to a flag only
        // takes effect when the next Set method runs.
        UnityUtil.ShowGameObject(itemname.gameObject, showname);
        UnityUtil.ShowGameObject(itemnum.gameObject, shownum);
        UnityUtil.ShowGameObject(itemqual.gameObject, showqual);
        // The prefab button's click is forwarded to onClick, so callers can listen on onClick
        // instead of reaching into the instantiated child.
        itemback.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (onClick != null)
            {
                onClick.Invoke();
            }
        });
    }
    public void SetItem(PersistID pid)
    {
      
    }
    private void CleanBind()
    {
        if (BindPid != PersistID.Empty)
        {
            BindPid = PersistID.Empty;
        }
    }
    private void OnItemChg(PersistID pid, VariantList args)
    {
    }
    public void OnDestroy()
    {
        CleanBind();
    }

    public void SetItemNum(int num)
    {
        // The count is written and shown only when shownum is on and equip is off. Otherwise the
        // text is left as it was and hidden.
        if (shownum && !equip)
        {
            itemnum.text = num.ToString();
        }
        UnityUtil.ShowGameObject(itemnum.gameObject, shownum && !equip);
    }
    public void SetItem(int id, int need = 0)
    {
    }
    public void SetNeedNum(int need, int num)
    {
        if (shownum)
        {
            // Shows progress as have/need. For example, need 5 and num 3 give "3/5".
            itemnum.text = num + "/" + need;
        }
        UnityUtil.ShowGameObject(itemnum.gameObject, shownum);
    }
    public void SetItem(string icon, int qual, string name, int num)
    {
        // Each part is written only when its flag is on, then shown or hidden to match that flag.
        if (showname)
        {
            itemname.text = name;
        }
        UnityUtil.ShowGameObject(itemname.gameObject, showname);
        SetItemNum(num);
        if (showqual)
        {
            // One quality value indexes both tables. Quality 2, for instance, gives the
            // ...KuangLv3 frame and the ...Lv3 background.
            itemqual.sprite = UnityUtil.GetSprite(qualsprite[qual]);
            itemback.sprite = UnityUtil.GetSprite(backsprite[qual]);
        }
        UnityUtil.ShowGameObject(itemqual.gameObject, showqual);
        if (icon != string.Empty)
        {
            itemicon.sprite = UnityUtil.GetSprite(icon);
        }
        else
        {
            itemicon.sprite = UnityUtil.GetSprite(icon);
        }
        // The icon is always made visible here, which undoes the hiding done by SetLock and
        // SetEmpty.
        UnityUtil.ShowGameObject(itemicon.gameObject, true);
    }
    public void SetLock()
    {
        // The locked look hides the name, count and icon and shows the lock frame even when
        // showqual is off.
        UnityUtil.ShowGameObject(itemname.gameObject, false);
        UnityUtil.ShowGameObject(itemnum.gameObject, false);
        itemqual.sprite = UnityUtil.GetSprite("ui/Texture/Item_Icon_1/Item_Icon_KuangLock");
        UnityUtil.ShowGameObject(itemqual.gameObject, true);
        UnityUtil.ShowGameObject(itemicon.gameObject, false);
    }
    public void SetEmpty()
    {
        // The blank look hides the name, count and icon, and shows the first-level frame and
        // background whatever showqual is set to.
        UnityUtil.ShowGameObject(itemname.gameObject, false);
        UnityUtil.ShowGameObject(itemnum.gameObject, false);
        itemqual.sprite = UnityUtil.GetSprite(qualsprite[0]);
        UnityUtil.ShowGameObject(itemqual.gameObject, true);
        itemback.sprite = UnityUtil.GetSprite(backsprite[0]);
        UnityUtil.ShowGameObject(itemicon.gameObject, false);
    }
    public void SetGold(int gold)
    {
        // The amount is written straight into the count text, which skips the equip check that
        // SetItemNum makes.
        SetItem(goldItemID, 0);
        if (shownum)
        {
            itemnum.text = gold.ToString();
        }
    }
    public void SetDiamond(int diamond)
    {
        SetItem(diamondItemID, 0);
        if (shownum)
        {
            itemnum.text = diamond.ToString();
        }
    }
}
