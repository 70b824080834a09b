/*
 * Exercises two UI components in the engine simulation: ListController, which clones a template
 * child and can tag each clone, and ItemController, whose prebuilt cell shows a name, a count, a
 * quality frame, a background and an icon. The second test also hands the item to the shared Lua
 * state.
 */
using Firefly.Core.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests
{
    [Fact]
    public void ListControllerAddsRemovesAndFindsItemsByTag()
    {
        var root = new GameObject("list");
        root.SetActive(false);
        var list = root.AddComponent<ListController>();
        list.Item = new GameObject("item");
        list.Item.transform.SetParent(root.transform);
        root.SetActive(true);
        Assert.False(list.Item.activeSelf);

        GameObject plain = list.AddItem(), tagged = list.AddItem((object)7L), named = list.AddItem("seven");
        Assert.True(plain.activeSelf && plain.transform.parent == root.transform);
        Assert.Equal(7L, list.GetTag(tagged));
        Assert.Null(list.GetTag(plain));
        Assert.Same(tagged, list.FindGameObjectByTag(7L));
        // A separate string instance still finds named, so tags match by value.
        Assert.Same(named, list.FindGameObjectByTag(new string("seven".ToCharArray())));

        list.RemoveItem(tagged);
        Assert.Null(list.FindGameObjectByTag(7L));
        list.Clean();
        // Destruction takes effect only after a frame; the clones then compare equal to null while
        // the template survives.
        Simulation.Frame();
        Assert.Empty(list.itemList);
        Assert.True(tagged == null && plain == null && named == null && list.Item != null);
    }

    [Fact]
    public void ItemControllerShowsWhatItIsSetToAndForwardsClicks()
    {
        var item = new GameObject("slot").AddComponent<ItemController>();
        Transform cell = item.transform.GetChild(0);
        Text name = cell.Find("name").GetComponent<Text>(), num = cell.Find("num").GetComponent<Text>();
        Image qual = cell.Find("qual").GetComponent<Image>(), icon = cell.Find("icon").GetComponent<Image>(), back = cell.GetComponent<Image>();
        // A Lua function becomes the listener's UnityAction.
        TestGame.Ensure();
        LuaManager.Instance.luaState.Global.Set("slot", item);
        TestGame.Lua("clicks = 0 slot.onClick:AddListener(function() clicks = clicks + 1 end)");
        cell.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1L, TestGame.Lua("return clicks")[0]);

        // Quality 2 gives the Lv3 frame and background, and the icon sprite takes the path's last
        // segment.
        item.SetItem("ui/Texture/Item_Icon_1/Item_Icon_Lv1", 2, "sword", 3);
        Assert.Equal(("sword", "3", "Item_Icon_KuangLv3", "Item_Icon_Lv3", "Item_Icon_Lv1"), (name.text, num.text, qual.sprite.name, back.sprite.name, icon.sprite.name));
        item.SetNeedNum(5, 3);
        Assert.Equal("3/5", num.text);
        item.SetGold(100);
        Assert.Equal("100", num.text);
        item.SetDiamond(7);
        Assert.Equal("7", num.text);
        // These two calls only need to not throw.
        item.SetItem(1);
        item.SetItem(PersistID.Empty);

        item.SetLock();
        Assert.Equal("Item_Icon_KuangLock", qual.sprite.name);
        Assert.True(qual.gameObject.activeSelf && !icon.gameObject.activeSelf && !name.gameObject.activeSelf && !num.gameObject.activeSelf);
        item.SetEmpty();
        Assert.Equal(("Item_Icon_KuangLv1", "Item_Icon_Lv1"), (qual.sprite.name, back.sprite.name));

        // With the show flags off, name, count and frame keep their earlier values ("7" from
        // SetDiamond, Lv1 from SetEmpty) and stay hidden, while the icon stays active.
        item.showname = item.shownum = item.showqual = false;
        item.SetItem("", 4, "shield", 8);
        item.SetItemNum(9);
        Assert.Equal(("sword", "7", "Item_Icon_KuangLv1"), (name.text, num.text, qual.sprite.name));
        Assert.True(icon.gameObject.activeSelf && !qual.gameObject.activeSelf && !name.gameObject.activeSelf && !num.gameObject.activeSelf);
    }
}
