/*
 * Shows the item count of its rack, refreshed only when `updateDisplay` is called.
 */
using UnityEngine;

public class RackSprite : MonoBehaviour {

  public Rack data;
  public GameObject lblItems;

  public void updateDisplay() {
    MyUtils.changeText(lblItems, data.items.Count.ToString());
  }
}
