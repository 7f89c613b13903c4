/*
 * Shows one game event's order (description, target icon, quality badge, gem and gold reward, time
 * left) and lets the player fulfil or abandon it. show stores the event in ev, which doGive and
 * doAbandon later read, so show must have succeeded first. doGive checks shop items or materials
 * against the demanded number, takes them, pays the reward, removes the event and refreshes the
 * event area. doAbandon asks for confirmation and removes the event with no reward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventInfoDialog : MyDialog {

  public GameObject btnGive;
  public GameObject btnAbandon;
  public GameObject lblDesc;
  public GameObject orderIcon;
  public GameObject qualityIcon;
  public GameObject rewardPanel;
  public GameObject rewardField;
  public GameObject rewardGem;
  public GameObject rewardGold;
  public GameObject lblRemainTime;

  /// <summary>
  /// Set only by show when it gets a non-null event; otherwise it keeps the event from an earlier
  /// call.
  /// </summary>
  private GameEvent ev;

  // Use this for initialization
  protected override void Start() {
    base.Start();
  }

  /// <summary>
  /// Fills the title and both button captions from string keys; each button needs a child named
  /// "Text", or Find returns null and .gameObject throws.
  /// </summary>
  protected override void initText() {
    string title = MyUtils.getString("S_EVENT_INFO_DLG_TITLE");
    MyUtils.changeText(lblTitle, title);
    string s;
    GameObject childObject;
    s = MyUtils.getString("S_OFFER");
    childObject = btnGive.transform.Find("Text").gameObject;
    MyUtils.changeText(childObject, s);
    s = MyUtils.getString("S_ABANDON");
    childObject = btnAbandon.transform.Find("Text").gameObject;
    MyUtils.changeText(childObject, s);
  }

  public bool show(GameEvent aEvent) {
    if (base.show(MyDialog.AnimationMode.Slide)) {
      // A null event still returns false after base.show has succeeded, leaving ev and the labels
      // from any earlier call.
      if (aEvent != null) {
        ev = aEvent;
        // desc
        string desc = ev.getDescription();
        MyUtils.changeText(lblDesc, desc);
        // icon
        Sprite target = ev.getTargetSprite();
        if (target != null) {
          MyUtils.changeSprite(orderIcon, target);
        }
        // Item orders switch the badge on first; Normal quality then hides it again, so only
        // Magic, Rare and Epic show a letter.
        if (ev.type == GameEvent.Type.OrderItems) {
          qualityIcon.SetActive(true);
          GameObject txtChildObj = qualityIcon.transform.Find("Text").gameObject;
          Color bgColor = Item.getColorByQuality(ev.targetQuality);
          Color iconColor = Item.getIconColorByQuality(ev.targetQuality);
          switch (ev.targetQuality) {
            case Item.Quality.Normal:
              qualityIcon.SetActive(false);
              break;
            case Item.Quality.Magic:
              MyUtils.setColor(qualityIcon, bgColor);
              MyUtils.setColor(txtChildObj, iconColor);
              MyUtils.changeText(txtChildObj, "M");
              break;
            case Item.Quality.Rare:
              MyUtils.setColor(qualityIcon, bgColor);
              MyUtils.setColor(txtChildObj, iconColor);
              MyUtils.changeText(txtChildObj, "R");
              break;
            case Item.Quality.Epic:
              MyUtils.setColor(qualityIcon, bgColor);
              MyUtils.setColor(txtChildObj, iconColor);
              MyUtils.changeText(txtChildObj, "E");
              break;
          }
        } else {
          qualityIcon.SetActive(false);
        }

        MyUtils.changeText(rewardField, MyUtils.getString("S_REWARD_2") + ":");
        MyUtils.changeText(rewardGem, ev.gems.ToString());
        MyUtils.changeText(rewardGold, ev.money.ToString());

        // Abs makes the count positive whatever sign getElapsedSeconds gives for endTime.
        int remainSeconds = Mathf.Abs(MyUtils.getElapsedSeconds(ev.endTime));
        log("remainTime: " + remainSeconds);
        string remainTimeStr = MyUtils.getTimeString(remainSeconds, true, false);
        MyUtils.changeText(lblRemainTime, remainTimeStr);
        return true;
      }
    }
    return false;
  }

  public void doGive() {
    GameScene gs = GameScene.instance;
    if (gs == null) {
      return;
    }
    bool success = false;
    if (ev != null) {
      int demandNumber = ev.targetNumber;
      if (ev.type == GameEvent.Type.OrderItems) {
        // get items
        List<Item> items = new List<Item>();
        // Candidates must match the event's kind, type, level and quality all at once.
        List<Item> allItems = GameData.instance.getAllShopItems(true);

        foreach (Item item in allItems) {
          int type = Item.getType(item);
          if (item.kind == ev.targetItemKind
              && type == ev.targetItemType
              && item.level == ev.targetItemLv
              && item.quality == ev.targetQuality) {
            items.Add(item);
          }
        }
        // Extra matches are trimmed by removing the highest-priced item each pass, e.g. 5 matches
        // for a demand of 3 gives 2 passes and gives away the 3 cheapest; on equal prices the
        // strict > removes the first one found.
        if (items.Count >= demandNumber) {
          int surplusCount = items.Count - demandNumber;
          for (int i = 0; i < surplusCount; i++) {
            Item dearestItem = null;
            int price = 0;
            foreach (Item item in items) {
              int p = item.evalPrice(false);
              if (p > price) {
                dearestItem = item;
                price = p;
              }
            }
            if (dearestItem != null) {
              items.Remove(dearestItem);
            }
          }
          // Each kept item is taken off its rack and the rack's sprite is redrawn; an item without
          // a rack is only logged and still counts toward success.
          foreach (Item item in items) {
            if (item.rack != null) {
              RackSprite rackSprite = gs.findRackSpriteByData(item.rack);
              item.rack.removeItem(item);
              item.rack = null;
              if (rackSprite != null) {
                rackSprite.updateDisplay();
              }
            } else {
              logWarning("there is no parent rack object!");
            }
          }
          success = true;
        }
      } else if (ev.type == GameEvent.Type.OrderMaterials) {
        ItemMaterial.Type material = ev.targetMaterialType;
        int number = GameData.instance.getMaterialNumber(material);
        // Materials are taken only when the stock covers the full demand, so nothing is taken on
        // failure.
        if (number >= demandNumber) {
          GameData.instance.decreaseMaterial(material, demandNumber);
          success = true;
        }
      }
    }
    if (success) {
      GameData.instance.increaseMoney(ev.money);
      GameData.instance.increaseGem(ev.gems);
      GameData.instance.removeEvent(ev);

      // One flying coin per 100 money, at least one: money 250 gives 2, money 50 gives 0, which
      // becomes 1.
      int n = ev.money / 100;
      if (n < 1) {
        n = 1;
      }
      scene.playFlyingGoldAnimation(n);
      scene.playFlyingGemAnimation(1);
      hide(MyDialog.AnimationMode.Unknow);
      gs.updateEventArea();
      SoundManager.play("buy");
      // Player info is shown again one second after the reward animations start.
      MyUtils.delayProcess(
          1f,
          delegate () {
            scene.showPlayerInfo(true);
          }
      );
    } else {
      // On failure nothing is taken and the dialog stays open with the same event.
      scene.alert("S_ALERT_EVENT_FINISH_FAILED");
      SoundManager.playError();
    }
  }

  public void doAbandon() {
    // The event is removed only if the player confirms; no money or gems are given.
    scene.confirm(
        "S_CONFIRM_GIVEUP_EVENT",
        delegate() {  // on ok clicked
          GameData.instance.removeEvent(ev);
          hide(MyDialog.AnimationMode.Unknow);
          if (GameScene.instance != null) {
            GameScene.instance.updateEventArea();
          }
          SoundManager.play("buy");
        }
    );
  }
}
