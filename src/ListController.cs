/*
 * Keeps a list of clones of a hidden template item under this object. Each clone may carry a tag
 * object, which can be read back by item or used to find the item. Clean and RemoveItem destroy
 * clones and drop their tags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ListController : MonoBehaviour {
    public GameObject Item;
    public List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// Only items added with a tag appear here, so GetTag returns null for untagged items.
    /// </summary>
    private Dictionary<GameObject, object> TagList = new Dictionary<GameObject, object>();
    // Use this for initialization
    void Awake () {
        // The template is hidden so that only its clones show up in the list.
        Item.SetActive(false);
    }
    public void Clean()
    {
        // Destroys every clone but never the template, then clears both collections.
        for(int i = 0; i < itemList.Count; ++i)
        {
            GameObject.Destroy(itemList[i]);
        }
        itemList.Clear();
        TagList.Clear();
    }
	public GameObject AddItem()
    {
        GameObject newObj = GameObject.Instantiate(Item, this.transform);
        newObj.SetActive(true);
        itemList.Add(newObj);
        return newObj;
    }
    public GameObject AddItem(object tag)
    {
        GameObject newObj = GameObject.Instantiate(Item, this.transform);
        newObj.SetActive(true);
        itemList.Add(newObj);
        // Dictionary.Add throws on a duplicate key, but a freshly created clone is always a new
        // key.
        TagList.Add(newObj, tag);
        return newObj;
    }
    public void RemoveItem(GameObject obj)
    {
        itemList.Remove(obj);
        TagList.Remove(obj);
        GameObject.Destroy(obj);
    }
    public object GetTag(GameObject obj)
    {
        object o;
        if (TagList.TryGetValue(obj, out o))
            return o;
        return null;
    }
    /// <summary>
    /// Compares with Equals, so an equal number or string from Lua matches.
    /// </summary>
    public GameObject FindGameObjectByTag(object tag)
    {
        // If several items share an equal tag, the first one found in dictionary enumeration is
        // returned.
        foreach(var item in TagList)
        {
            if (Equals(item.Value, tag))
                return item.Key;
        }
        return null;
    }
}
