using UnityEngine;

/// <summary>
/// Small script that makes it easy to create item slots you can use to equip items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem
	{
		get
		{
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	/// <summary>
	/// Without equipment the item is handed back unchanged, so nothing is swapped in.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item)
	{
		if (equipment != null) return equipment.Replace(slot, item);
		return item;
	}
}
