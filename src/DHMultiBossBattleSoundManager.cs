/*
 * Declares a sound manager that adds nothing to DHSoundBase, inheriting all its behavior.
 */
using UnityEngine;

public class DHMultiBossBattleSoundManager : DHSoundBase {
}
