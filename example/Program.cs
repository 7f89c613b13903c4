/*
 * Builds a scene for the shop by hand and then plays two orders through it. `build` adds one
 * `RackSprite` per rack in `GameData.instance`, plus a `GameScene` and an `EventInfoDialog`. It
 * then fills each public `GameObject` field of those components by reflection and calls `Awake`
 * and `Start` in the order the dialog needs. `Main` sets up the shared `GameData` before calling
 * `build`. For each order it shows the dialog, gives, and prints the labels, then abandons and
 * confirms with OK.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// the engine's part: builds the scene, then plays a small shop
public static class Program {

  public static EventInfoDialog build() {
    GameScene gs = new GameObject("GameScene").AddComponent<GameScene>();
    foreach (Rack rack in GameData.instance.racks) {
      RackSprite rs = new GameObject("RackSprite").AddComponent<RackSprite>();
      rs.data = rack;
      gs.rackSprites.Add(rs);
    }
    EventInfoDialog dlg = new GameObject("EventInfoDialog").AddComponent<EventInfoDialog>();
    // fill the Inspector's fields
    foreach (MonoBehaviour mb in gs.rackSprites.Append<MonoBehaviour>(gs).Append(dlg)) {
      // Only fields declared exactly as `GameObject` are filled, so fields such as `rackSprites`
      // or `data` are left as they are.
      foreach (FieldInfo f in mb.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject))) {
        GameObject obj = new GameObject(f.Name);
        obj.AddComponent<Image>();
        obj.AddComponent<Text>();
        // The child must be named "Text", because the tests reach button captions through
        // `transform.Find("Text")`.
        new GameObject("Text").AddComponent<Text>().transform.SetParent(obj.transform);
        f.SetValue(mb, obj);
      }
    }
    // `Awake` must run first, because `MyDialog.Start` copies `GameScene.instance` into its scene
    // field.
    gs.gameObject.SendMessage("Awake");
    dlg.gameObject.SendMessage("Start");
    // The dialog starts hidden so that the first `show` can activate it, since `MyDialog.show`
    // refuses a dialog that is already active.
    dlg.hide(MyDialog.AnimationMode.Unknow);
    return dlg;
  }

  public static void Main() {
    GameData data = GameData.instance = new GameData();
    Rack rack = new Rack();
    data.racks.Add(rack);
    for (int i = 1; i <= 3; i++) {
      // Prices are 100, 200 and 300, so the first order for 2 items should leave only the 300 item
      // on the rack.
      rack.items.Add(new Item { price = i * 100, rack = rack });
    }
    DateTime end = DateTime.Now.AddHours(2);
    data.events.Add(new GameEvent { targetNumber = 2, money = 250, gems = 1, endTime = end });
    data.events.Add(new GameEvent { type = GameEvent.Type.OrderMaterials, targetNumber = 8, endTime = end });
    EventInfoDialog dlg = build();
    GameScene gs = GameScene.instance;
    // The loop walks a copy, because a successful give removes the event from `data.events`.
    foreach (GameEvent ev in data.events.ToList()) {
      dlg.show(ev);
      print(dlg.lblDesc, dlg.lblRemainTime);
      dlg.doGive();
      print(gs.lblMessage, gs.lblPlayerInfo, gs.rackSprites[0].lblItems);
    }
    dlg.doAbandon();
    print(gs.lblMessage);
    // OK runs the callback stored by the abandon confirmation.
    gs.doOk();
    print(gs.lblEvents);
  }

  /// <summary>
  /// Every label passed in must carry a `Text`, which `build` gives to each object it creates.
  /// </summary>
  private static void print(params GameObject[] labels) {
    foreach (GameObject obj in labels) {
      Console.WriteLine(obj.name + ": " + obj.GetComponent<Text>().text);
    }
  }
}
