/*
 * xUnit tests for the order dialog. Each test gets fresh shared data and opens an order through
 * `open`, which sets a deadline, registers the order, builds the scene and shows the dialog. The
 * tests then check labels, stock and rewards after give, abandon and OK.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventInfoDialogTests {

  /// <summary>
  /// xUnit creates a new instance for each test, so every test starts with empty `GameData` as the
  /// singleton.
  /// </summary>
  private GameData data = GameData.instance = new GameData();

  private EventInfoDialog open(GameEvent ev) {
    // 90.5 minutes is 5430 seconds. The extra half minute keeps the display at "1h 30m" while a
    // little time passes before `show`.
    ev.endTime = DateTime.Now.AddMinutes(90.5);
    data.events.Add(ev);
    // The scene is built after the racks and order are added, so the rack sprites match the data.
    EventInfoDialog dlg = Program.build();
    dlg.show(ev);
    return dlg;
  }

  private static string text(GameObject obj) {
    return obj.GetComponent<Text>().text;
  }

  [Fact]
  public void showFillsTheDialog() {
    EventInfoDialog dlg = open(new GameEvent { targetQuality = Item.Quality.Epic });
    Assert.Equal("Offer", text(dlg.btnGive.transform.Find("Text").gameObject));
    // Epic quality is shown as "E" on the quality icon's child text.
    Assert.Equal("E", text(dlg.qualityIcon.transform.Find("Text").gameObject));
    Assert.Equal("1h 30m", text(dlg.lblRemainTime));
    // The dialog is already open, so a second `show` is refused.
    Assert.False(dlg.show(new GameEvent()));
    // Material orders hide the quality icon.
    Assert.False(open(new GameEvent { type = GameEvent.Type.OrderMaterials }).qualityIcon.activeSelf);
  }

  [Fact]
  public void givingItemsKeepsTheDearest() {
    Rack rack = new Rack();
    data.racks.Add(rack);
    for (int price = 1; price <= 3; price++) {
      rack.items.Add(new Item { price = price, rack = rack });
    }
    // Prices are 1, 2 and 3 and the order wants 2, so the two cheapest go and only price 3 stays.
    open(new GameEvent { targetNumber = 2, money = 250, gems = 1 }).doGive();
    Assert.Equal(3, Assert.Single(rack.items).price);
    GameScene gs = GameScene.instance;
    Assert.Equal("1", text(gs.rackSprites[0].lblItems));
    Assert.Equal("0", text(gs.lblEvents));
    // Both rewards are added to a start of zero.
    Assert.Equal("250 gold, 1 gems", text(gs.lblPlayerInfo));
  }

  [Fact]
  public void givingMaterialsTakesTheWholeDemandOrNothing() {
    EventInfoDialog dlg = open(new GameEvent { type = GameEvent.Type.OrderMaterials, targetNumber = 3 });
    dlg.doGive();
    Assert.Equal(MyUtils.getString("S_ALERT_EVENT_FINISH_FAILED"), text(GameScene.instance.lblMessage));
    // A failed give leaves the stock untouched, with no negative entry.
    Assert.Empty(data.materials);
    data.materials[ItemMaterial.Type.Wood] = 5;
    dlg.doGive();
    // The stock is 5 wood and the demand is 3, so 2 are left.
    Assert.Equal(2, data.materials[ItemMaterial.Type.Wood]);
  }

  [Fact]
  public void abandoningWaitsForOk() {
    EventInfoDialog dlg = open(new GameEvent { money = 250 });
    dlg.doAbandon();
    // The order stays until the confirmation is accepted.
    Assert.Single(data.events);
    GameScene.instance.doOk();
    Assert.Empty(data.events);
    // Abandoning pays no reward.
    Assert.Equal(0, data.money);
  }
}
