/*
 * Describes one customer order: what it wants, how many, the reward and the deadline, and picks
 * its description text and sprite path by order type.
 */
using System;
using UnityEngine;

public class GameEvent {

  public enum Type { OrderItems, OrderMaterials }

  public Type type;
  public int targetNumber;
  public int targetItemKind;
  public int targetItemType;
  public int targetItemLv;
  public Item.Quality targetQuality;
  public ItemMaterial.Type targetMaterialType;
  public int money;
  public int gems;
  public DateTime endTime;

  public string getDescription() {
    // A new `GameEvent` is an item order, since `OrderItems` is the enum's default.
    string key = type == Type.OrderItems ? "S_EVENT_DESC_ITEMS" : "S_EVENT_DESC_MATERIALS";
    // All four values are always passed in, and each format string picks only the indexes it uses:
    // a material order for 8 of the default type reads "Wanted: 8 Wood.".
    return string.Format(MyUtils.getString(key), targetNumber, targetQuality, targetItemLv, targetMaterialType);
  }

  public Sprite getTargetSprite() {
    // Item sprites are found by kind and type, material sprites by enum name, for example
    // "materials/Wood".
    return Resources.Load<Sprite>(type == Type.OrderItems
        ? "items/" + targetItemKind + "_" + targetItemType : "materials/" + targetMaterialType);
  }
}
