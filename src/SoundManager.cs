/*
 * Plays sound clips once, loaded by name from the "sounds/" resource folder, through one shared
 * `AudioSource`.
 */
using UnityEngine;

public static class SoundManager {

  /// <summary>
  /// Created when the class is first used, along with its own `GameObject`.
  /// </summary>
  private static AudioSource source = new GameObject("SoundManager").AddComponent<AudioSource>();

  public static void play(string name) {
    // `Resources.Load` gives null if no clip has that name.
    source.PlayOneShot(Resources.Load<AudioClip>("sounds/" + name));
  }

  public static void playError() {
    play("error");
  }
}
