using UnityEngine;

/// <summary>
/// Small script that makes it easy to create item slots you can use to storage items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	protected override InvGameItem observedItem
	{
		get
		{
			return (storage != null) ? storage.GetItem(slot) : null;
		}
	}

	/// <summary>
	/// With no storage assigned the same item is returned, leaving the slot unchanged.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item)
	{
		if (storage != null) return storage.Replace(slot, item);
		return item;
	}
}
