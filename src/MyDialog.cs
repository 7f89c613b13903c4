/*
 * Base for dialogs. `Start` picks up the scene instance and then lets the subclass set its texts
 * through `initText`. `show` and `hide` switch the object's active state.
 */
using UnityEngine;

public abstract class MyDialog : MonoBehaviour {

  // the stand-in plays no animation
  public enum AnimationMode { Unknow, Slide }

  public GameObject lblTitle;

  /// <summary>
  /// Null until `Start` has run.
  /// </summary>
  protected GameScene scene;

  protected virtual void Start() {
    scene = GameScene.instance;
    initText();
  }

  protected abstract void initText();

  /// <summary>
  /// Returns false and changes nothing if the dialog is already open, so callers can tell a
  /// repeated open apart.
  /// </summary>
  public bool show(AnimationMode mode) {
    if (gameObject.activeSelf) {
      return false;
    }
    gameObject.SetActive(true);
    return true;
  }

  public void hide(AnimationMode mode) {
    gameObject.SetActive(false);
  }

  protected void log(string s) {
    // Prefixes the object's name so log lines show which dialog wrote them.
    Debug.Log(name + ": " + s);
  }

  protected void logWarning(string s) {
    Debug.LogWarning(name + ": " + s);
  }
}
