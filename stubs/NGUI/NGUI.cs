// Stand-in for NGUI (outside code that no registry serves), written from this project's callers:
// a label and the inventory classes of its example scripts. It builds with the game's scripts, as
// NGUI's sources do, since InvEquipment hands worn items to InvAttachmentPoint.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class InvBaseItem
{
	public enum Slot { None, Head, Body, Weapon, Shield }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 1;
	public GameObject model;
}

public class InvGameItem
{
	public enum Quality { Poor, Cracked, Dull, Plain, Fair, Fine, Good, Keen, Rare, Grand, Famed, Mythic }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

// The item databases loaded now; an item's id is its index in its database.
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new();
	public List<InvBaseItem> items = new();

	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);

	public static InvBaseItem FindByID(int id) => list.SelectMany(d => d.items).FirstOrDefault(i => i.id == id);
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) => UnityEngine.Random.Range(min, max + 1);
}

// One item a slot; a slot's change reaches the attachment points of that slot under this object.
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> worn = new();

	public InvGameItem Equip(InvGameItem item) => Replace(item.baseItem.slot, item);
	public InvGameItem GetItem(InvBaseItem.Slot slot) => worn.GetValueOrDefault(slot);

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		var old = GetItem(slot);
		worn[slot] = item;
		foreach (var point in gameObject.GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item?.baseItem.model);
		return old;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	readonly Dictionary<int, InvGameItem> items = new();

	public InvGameItem GetItem(int slot) => items.GetValueOrDefault(slot);

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		var old = GetItem(slot);
		items[slot] = item;
		return old;
	}
}

// A click swaps the item on the cursor with the slot's; the label shows the slot's item.
public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem cursorItem;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() => cursorItem = Replace(cursorItem);

	void Update()
	{
		if (label != null) label.text = observedItem?.baseItem.name ?? "";
	}
}
