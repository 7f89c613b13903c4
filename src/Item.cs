/*
 * Holds an item's stats and derives its colors and price from its quality.
 */
using UnityEngine;

public class Item {

  public enum Quality { Normal, Magic, Rare, Epic }

  public int kind;
  public int type;
  public int level;
  public Quality quality;
  public int price;
  public Rack rack;

  public static int getType(Item item) {
    return item.type;
  }

  public static Color getColorByQuality(Quality quality) {
    Color[] colors = { new Color(.5f, .5f, .5f), new Color(.2f, .4f, 1f), new Color(1f, .8f, .2f), new Color(.6f, .2f, .8f) };
    return colors[(int)quality];
  }

  // black reads on yellow, white on the rest
  public static Color getIconColorByQuality(Quality quality) {
    return quality == Quality.Rare ? new Color() : new Color(1f, 1f, 1f);
  }

  public int evalPrice(bool sell) {
    // Multiplication binds before the shift, which doubles the result per quality step: price 10,
    // level 2, Rare gives 30 << 2 = 120.
    return price * (1 + level) << (int)quality;
  }
}
