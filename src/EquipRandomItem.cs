using UnityEngine;

/// <summary>
/// This example script causes the game object it's attached to to automatically equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Clicks do nothing until equipment is assigned.
		if (equipment == null) return;
		// Only the first database is used, and the random index doubles as the item ID.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qualityCount = 12;
		int index = Random.Range(0, items.Count);
		var invItem = items[index];
		var gameItem = new InvGameItem(index, invItem);
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		gameItem.itemLevel = NGUITools.RandomRange(invItem.minItemLevel, invItem.maxItemLevel);
		equipment.Equip(gameItem);
	}
}
