/*
 * Holds the items on one shelf, and `removeItem` drops the first entry with the same reference.
 */
using System.Collections.Generic;

public class Rack {

  public List<Item> items = new List<Item>();

  public void removeItem(Item item) {
    items.Remove(item);
  }
}
