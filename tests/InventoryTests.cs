/*
 * Builds a two-item database through Database(): a Helmet with id 0 and a Sword with id 1 whose
 * model is an inactive template. The tests then drive equipment, item slots and attachment points.
 * Some clicks are sent as SendMessage("OnClick"), and frames run where a destroyed object or a
 * removed component has to go.
 */
using Slot = InvBaseItem.Slot;

// The inventory example scripts on the NGUI stand-in: an item's id is its index in the database.
public class InventoryTests
{
	/// <summary>
	/// Starts with Game.Reset, so each test gets a fresh world. Each item's id is set to match its
	/// index in the array.
	/// </summary>
	static InvBaseItem[] Database()
	{
		Game.Reset();
		var model = new GameObject("swordModel");
		model.SetActive(false);
		var items = new[]
		{
			new InvBaseItem { id = 0, name = "Helmet", slot = Slot.Head, minItemLevel = 3, maxItemLevel = 5 },
			new InvBaseItem { id = 1, name = "Sword", slot = Slot.Weapon, model = model },
		};
		new GameObject("database").AddComponent<InvDatabase>().items.AddRange(items);
		return items;
	}

	[Fact]
	public void EquipItemsWearsTheListedItemsThenGoes()
	{
		var items = Database();
		var hero = new GameObject("hero");
		// Id 7 has no item, so it is logged and skipped. After the first frame the EquipItems
		// component is expected to have removed itself.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 1, 7 };
		Host.Frame();
		var equipment = hero.GetComponent<InvEquipment>();
		var helmet = equipment.GetItem(Slot.Head);
		Assert.Same(items[0], helmet.baseItem);
		Assert.InRange(helmet.itemLevel, 3, 5);
		Assert.InRange((int)helmet.quality, 0, 11);
		Assert.Same(items[1], equipment.GetItem(Slot.Weapon).baseItem);
		Assert.Contains("Can't resolve the item ID of 7", Game.Log);
		Assert.Null(hero.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemWearsAnItemOfTheFirstDatabaseOnClick()
	{
		var items = Database();
		var button = new GameObject("button");
		var random = button.AddComponent<EquipRandomItem>();
		button.SendMessage("OnClick");
		random.equipment = new GameObject("hero").AddComponent<InvEquipment>();
		button.SendMessage("OnClick");
		var worn = random.equipment.GetItem(Slot.Head) ?? random.equipment.GetItem(Slot.Weapon);
		// Whichever slot the random item landed in, its id must equal its index in the database.
		Assert.Equal(worn.id, Array.IndexOf(items, worn.baseItem));
		Assert.DoesNotContain("Exception", Game.Log);
	}

	[Fact]
	public void EquipmentSlotSwapsWithTheCursor()
	{
		var items = Database();
		var equipment = new GameObject("hero").AddComponent<InvEquipment>();
		var slot = new GameObject("weaponSlot").AddComponent<UIEquipmentSlot>();
		(slot.equipment, slot.slot, slot.label) = (equipment, Slot.Weapon, new GameObject("label").AddComponent<UILabel>());
		// Two separate game items of the same Sword, so Assert.Same can tell which one ended up
		// where.
		var (old, sword) = (new InvGameItem(1, items[1]), new InvGameItem(1, items[1]));
		equipment.Equip(old);
		UIItemSlot.cursorItem = sword;
		slot.gameObject.SendMessage("OnClick");
		Host.Frame();
		Assert.Same(sword, equipment.GetItem(Slot.Weapon));
		Assert.Same(old, UIItemSlot.cursorItem);
		Assert.Equal("Sword", slot.label.text);
		// Clicking with an empty cursor takes the worn item back into the cursor and clears the
		// slot and its label.
		UIItemSlot.cursorItem = null;
		slot.gameObject.SendMessage("OnClick");
		Host.Frame();
		Assert.Same(sword, UIItemSlot.cursorItem);
		Assert.Null(equipment.GetItem(Slot.Weapon));
		Assert.Equal("", slot.label.text);
	}

	[Fact]
	public void StorageSlotSwapsWithTheCursor()
	{
		var items = Database();
		var storage = new GameObject("bag").AddComponent<UIItemStorage>();
		var slot = new GameObject("bagSlot").AddComponent<UIStorageSlot>();
		(slot.storage, slot.slot) = (storage, 2);
		var helmet = new InvGameItem(0, items[0]);
		UIItemSlot.cursorItem = helmet;
		slot.gameObject.SendMessage("OnClick");
		Assert.Same(helmet, storage.GetItem(2));
		Assert.Null(UIItemSlot.cursorItem);
		slot.gameObject.SendMessage("OnClick");
		Assert.Same(helmet, UIItemSlot.cursorItem);
		Assert.Null(storage.GetItem(2));
	}

	[Fact]
	public void AttachmentPointShowsTheWornModel()
	{
		var items = Database();
		var hero = new GameObject("hero");
		var equipment = hero.AddComponent<InvEquipment>();
		var hand = new GameObject("hand");
		hand.transform.position = new Vector3(1, 2, 3);
		hand.transform.parent = hero.transform;
		hand.AddComponent<InvAttachmentPoint>().slot = Slot.Weapon;
		equipment.Equip(new InvGameItem(0, items[0]));
		// The Helmet has no model, so equipping it makes no copy.
		Assert.Null(Host.Find("swordModel(Clone)"));
		equipment.Equip(new InvGameItem(1, items[1]));
		var copy = Host.Find("swordModel(Clone)");
		Assert.Same(hand.transform, copy.transform.parent);
		Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
		// Equipping another Sword keeps the same model copy. Replacing with null removes it, once
		// a frame has passed.
		equipment.Equip(new InvGameItem(1, items[1]));
		Host.Frame();
		Assert.Same(copy, Host.Find("swordModel(Clone)"));
		equipment.Replace(Slot.Weapon, null);
		Host.Frame();
		Assert.False(copy);
	}
}
