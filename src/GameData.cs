/*
 * Holds the player's money, gems, racks, orders and material stock in one object, shared through
 * the static `instance`, which must be set before any scene code reads it.
 */
using System.Collections.Generic;
using System.Linq;

public class GameData {

  public static GameData instance;

  public int money;
  public int gems;
  public List<Rack> racks = new List<Rack>();
  public List<GameEvent> events = new List<GameEvent>();
  public Dictionary<ItemMaterial.Type, int> materials = new Dictionary<ItemMaterial.Type, int>();

  // no items are kept off the racks yet
  public List<Item> getAllShopItems(bool onRacks) {
    // Items come out rack by rack, each rack's items in list order.
    return racks.SelectMany(r => r.items).ToList();
  }

  public int getMaterialNumber(ItemMaterial.Type type) {
    // Material types that were never stored count as 0.
    return materials.GetValueOrDefault(type);
  }

  public void decreaseMaterial(ItemMaterial.Type type, int number) {
    // No lower bound is kept, and a missing type gets an entry: 5 wood minus 3 leaves 2.
    materials[type] = getMaterialNumber(type) - number;
  }

  public void increaseMoney(int n) {
    money += n;
  }

  public void increaseGem(int n) {
    gems += n;
  }

  public void removeEvent(GameEvent ev) {
    // Removes the first entry with the same reference, and does nothing if none matches.
    events.Remove(ev);
  }
}
