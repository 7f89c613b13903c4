/*
 * Static helpers for looking up text by key, setting the `Text`, `Image` or `Graphic` on a
 * `GameObject`, formatting durations and running delayed actions. Looking up a key that is not in
 * the table throws. `delayProcess` depends on the scene instance to run its coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class MyUtils {

  // the game's string table
  private static Dictionary<string, string> strings = new Dictionary<string, string> {
    { "S_EVENT_INFO_DLG_TITLE", "Order" },
    { "S_OFFER", "Offer" },
    { "S_ABANDON", "Abandon" },
    { "S_REWARD_2", "Reward" },
    { "S_ALERT_EVENT_FINISH_FAILED", "Not enough for this order." },
    { "S_CONFIRM_GIVEUP_EVENT", "Give up this order?" },
    { "S_EVENT_DESC_ITEMS", "Wanted: {0} {1} items of level {2}." },
    { "S_EVENT_DESC_MATERIALS", "Wanted: {0} {3}." },
  };

  public static string getString(string key) {
    // Throws `KeyNotFoundException` for a key that is not in the table.
    return strings[key];
  }

  public static void changeText(GameObject obj, string s) {
    // The object must carry a `Text` component.
    obj.GetComponent<Text>().text = s;
  }

  public static void changeSprite(GameObject obj, Sprite sprite) {
    obj.GetComponent<Image>().sprite = sprite;
  }

  public static void setColor(GameObject obj, Color color) {
    // `Graphic` is the base of both `Image` and `Text`, so either component can take the color.
    obj.GetComponent<Graphic>().color = color;
  }

  // negative while the time lies ahead
  public static int getElapsedSeconds(DateTime time) {
    // The fraction is cut toward zero: a time 90.5 minutes ahead gives about -5430.
    return (int)(DateTime.Now - time).TotalSeconds;
  }

  public static string getTimeString(int seconds, bool showHours, bool showSeconds) {
    // For example, 5430 seconds with hours shown and seconds hidden gives "1h 30m". Without hours
    // it gives "90m".
    string s = showHours ? seconds / 3600 + "h " + seconds / 60 % 60 + "m" : seconds / 60 + "m";
    return showSeconds ? s + " " + seconds % 60 + "s" : s;
  }

  public static void delayProcess(float seconds, Action action) {
    // The coroutine runs on the scene's object, so `GameScene.instance` must be set and its object
    // active.
    GameScene.instance.StartCoroutine(delay());

    IEnumerator delay() {
      // `WaitForSeconds` counts scaled game time.
      yield return new WaitForSeconds(seconds);
      action();
    }
  }
}
