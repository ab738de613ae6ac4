using UnityEngine;

/// <summary>
/// Picks up the item it touches while its hands are free, collects potatoes and keeps the money
/// earned from missions.
/// </summary>
public class Player : MonoBehaviour {

    public GameObject currentItem;
    public int money;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Item" && currentItem == null)
        {
            currentItem = other.gameObject;
        }
        else if (other.gameObject.tag == "Potato")
        {
            GameObject.Find("__GameMaster").GetComponent<MissionControl>().setPotatoamount(1);
            Destroy(other.gameObject);
        }
    }
    /// <summary>
    /// Sets the held item down at position, turned to rotation; the hands are free again.
    /// </summary>
    public void placeItemPosition(Vector3 position, Vector3 rotation)
    {
        currentItem.transform.position = position;
        currentItem.transform.eulerAngles = rotation;
        currentItem = null;
    }
    public void addMoney(int amount)
    {
        money += amount;
    }
}
