using UnityEngine;

/// <summary>
/// State shared by the menu and the level across scene loads: the chosen level, the menu page,
/// the counters, and the switches for touches, the pause menu and the in-play overlay.
/// </summary>
public class GlobalScript : MonoBehaviour {
	public static int LevelToLoad;
	public static int OptionsNumber; // 0 - основные кнопки, 1 - выбор уровня, 2 - правила
	public static int ThrowCount;
	public static int SticksCount;
	public static bool TouchEnabled = true;
	public static bool ESCKeyEnabled = true;
	public static bool ShowIcons = true;
}
