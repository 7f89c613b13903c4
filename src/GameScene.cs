/*
 * Scene controller that registers itself as the static instance in `Awake` and draws the order
 * count, the player info and a one-button message box. `confirm` stores one pending callback and
 * `doOk` hides the message and runs that callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameScene : MonoBehaviour {

  public static GameScene instance;

  public GameObject lblEvents;
  public GameObject lblPlayerInfo;
  public GameObject lblMessage;
  public List<RackSprite> rackSprites = new List<RackSprite>();

  /// <summary>
  /// Holds one pending callback only: each `alert` or `confirm` replaces it.
  /// </summary>
  private Action onOk;

  private void Awake() {
    instance = this;
  }

  public RackSprite findRackSpriteByData(Rack rack) {
    // Matches by reference, and returns null when no sprite shows that rack.
    return rackSprites.Find(rs => rs.data == rack);
  }

  public void updateEventArea() {
    // Shows only the number of open orders.
    MyUtils.changeText(lblEvents, GameData.instance.events.Count.ToString());
  }

  // the engine would fly them to the player's info
  public void playFlyingGoldAnimation(int n) {
    Debug.Log("coins flying: " + n);
  }

  public void playFlyingGemAnimation(int n) {
    Debug.Log("gems flying: " + n);
  }

  public void showPlayerInfo(bool visible) {
    // The text is refreshed even when the label is being hidden.
    MyUtils.changeText(lblPlayerInfo, GameData.instance.money + " gold, " + GameData.instance.gems + " gems");
    lblPlayerInfo.SetActive(visible);
  }

  public void alert(string key) {
    // Passing null clears any earlier callback, so OK after an alert runs nothing.
    confirm(key, null);
  }

  public void confirm(string key, Action onOk) {
    MyUtils.changeText(lblMessage, MyUtils.getString(key));
    lblMessage.SetActive(true);
    this.onOk = onOk;
  }

  // the message's OK button
  public void doOk() {
    lblMessage.SetActive(false);
    onOk?.Invoke();
  }
}
