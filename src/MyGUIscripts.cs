/*
 * Draws the main menu with immediate-mode GUI and switches between its three screens through the
 * static GlobalScript.OptionsNumber: the main buttons, a fifteen-level grid and a rules page. Each
 * OnGUI pass rereads the per-level star values from PlayerPrefs. ButtonCheck seeds default values
 * when the first key is absent, and each level button's style is chosen from its stored value.
 * Picking an open level stores its number in GlobalScript.LevelToLoad and loads scene 1, so that
 * static is the only way the chosen level reaches the game scene.
 */
using UnityEngine;

public class MyGUIscripts : MonoBehaviour {
	private int ThrCount;
	/// <summary>
	/// Stored per-level value: -2 means locked, -1 means open with no result, and 0 to 3 is the
	/// number of stars earned. It is refreshed from PlayerPrefs on every OnGUI pass.
	/// </summary>
	private int StarsCountLevel1;
	private int StarsCountLevel2;
	private int StarsCountLevel3;
	private int StarsCountLevel4;
	private int StarsCountLevel5;
	private int StarsCountLevel6;
	private int StarsCountLevel7;
	private int StarsCountLevel8;
	private int StarsCountLevel9;
	private int StarsCountLevel10;
	private int StarsCountLevel11;
	private int StarsCountLevel12;
	private int StarsCountLevel13;
	private int StarsCountLevel14;
	private int StarsCountLevel15;
	
	/// <summary>
	/// Level-button styles are picked by ButtonLevelChoise; customButton is used for every text
	/// button.
	/// </summary>
	public GUIStyle customButton, BtnLocked, BtnUnlocked, BtnLvl_0, BtnLvl_1, BtnLvl_2, BtnLvl_3;
	public Texture2D BackGr, Logo, picture1, Rules;
	private int optionsNumber;// = 0 - кнопки "играть", "правила", "выход"; 1 - выбор уровня

	
	public GUIStyle customLabel;

	/// <summary>
	/// Only the level 1 key is tested as a first-run marker, so if it exists the other fourteen are
	/// taken as present. Level 1 starts open (-1) and the rest start locked (-2). This runs on
	/// every OnGUI pass but writes only while that key is missing.
	/// </summary>
	void ButtonCheck()
	{
		if (!PlayerPrefs.HasKey("StarsCountLevel1")) // Создаём PlayerPrefs (1)
		{
			PlayerPrefs.SetInt("StarsCountLevel1", -1);
			PlayerPrefs.SetInt("StarsCountLevel2", -2);
			PlayerPrefs.SetInt("StarsCountLevel3", -2);
			PlayerPrefs.SetInt("StarsCountLevel4", -2);
			PlayerPrefs.SetInt("StarsCountLevel5", -2);
			PlayerPrefs.SetInt("StarsCountLevel6", -2);
			PlayerPrefs.SetInt("StarsCountLevel7", -2);
			PlayerPrefs.SetInt("StarsCountLevel8", -2);
			PlayerPrefs.SetInt("StarsCountLevel9", -2);
			PlayerPrefs.SetInt("StarsCountLevel10", -2);
			PlayerPrefs.SetInt("StarsCountLevel11", -2);
			PlayerPrefs.SetInt("StarsCountLevel12", -2);
			PlayerPrefs.SetInt("StarsCountLevel13", -2);
			PlayerPrefs.SetInt("StarsCountLevel14", -2);
			PlayerPrefs.SetInt("StarsCountLevel15", -2);
		}	
	}
	
	//=================
	GUIStyle ButtonLevelChoise(int star)
	{
		// Any value not matched below, such as 3, 7 or -5, falls through to the three-star style.
		if (star == -2) // Uncompleted
		{
			return BtnLocked;
		}
		
		if (star == -1) // Unlocked
		{
			return BtnUnlocked;
		}
		
		if (star == 0)
		{
			return BtnLvl_0;
		}
		
		if (star == 1)
		{
			return BtnLvl_1;
		}
		
		if (star == 2)
		{
			return BtnLvl_2;
		}
		
		return BtnLvl_3; // 3 star
	}
	//=================
	
	
	void OnGUI() {
		// The values are reread on each GUI event rather than cached, so any change in PlayerPrefs
		// shows on the next pass.
		ThrCount = PlayerPrefs.GetInt("ThrowCound");
		StarsCountLevel1 = PlayerPrefs.GetInt("StarsCountLevel1");
		StarsCountLevel2 = PlayerPrefs.GetInt("StarsCountLevel2");
		StarsCountLevel3 = PlayerPrefs.GetInt("StarsCountLevel3");
		StarsCountLevel4 = PlayerPrefs.GetInt("StarsCountLevel4");
		StarsCountLevel5 = PlayerPrefs.GetInt("StarsCountLevel5");
		StarsCountLevel6 = PlayerPrefs.GetInt("StarsCountLevel6");
		StarsCountLevel7 = PlayerPrefs.GetInt("StarsCountLevel7");
		StarsCountLevel8 = PlayerPrefs.GetInt("StarsCountLevel8");
		StarsCountLevel9 = PlayerPrefs.GetInt("StarsCountLevel9");
		StarsCountLevel10 = PlayerPrefs.GetInt("StarsCountLevel10");
		StarsCountLevel11 = PlayerPrefs.GetInt("StarsCountLevel11");
		StarsCountLevel12 = PlayerPrefs.GetInt("StarsCountLevel12");
		StarsCountLevel13 = PlayerPrefs.GetInt("StarsCountLevel13");
		StarsCountLevel14 = PlayerPrefs.GetInt("StarsCountLevel14");
		StarsCountLevel15 = PlayerPrefs.GetInt("StarsCountLevel15");
		ButtonCheck();
		// Вывод фона и его настроек
		float Width = Screen.width;
		float Height = Screen.height;
		// Icons are a seventh of the screen height, and a row of five spans 8 icon widths, since
		// the last one starts at 7. HorizontalIndent centres that row: at 1280x720 IconsHW is
		// about 102.9, the row is 822.9 wide and the indent is about 228.6.
		float IconsHW = Height / 7;
		float HorizontalIndent = (Width - IconsHW * 8) / 2;
		// The background is drawn first so every later control paints over it.
		GUI.DrawTexture(new Rect(0, 0, Width, Height), BackGr, ScaleMode.StretchToFill);

		// 0 is the main screen, 1 is the level grid, and any other value shows the rules page.
		if (GlobalScript.OptionsNumber == 0) // Основные кнопки
		{
			GUI.DrawTexture(new Rect(Width / 2 - Width * 0.29f, Height * 0.167f, Width * 0.585f, Height * 0.297f), Logo, ScaleMode.ScaleAndCrop);
			GUI.DrawTexture(new Rect(Width / 2 + Width * 0.2f, Height / 2 + Height * 0.192f, Width * 0.116f, Height * 0.227f), picture1, ScaleMode.ScaleAndCrop);
			// These buttons only change GlobalScript.OptionsNumber; the new screen is drawn on the
			// next GUI pass.
			if (GUI.Button(new Rect(Width / 2 - Width * 0.165f, Height / 2 - Height * 0.0585f, Width * 0.329f, Height * 0.117f), "Играть", customButton)) { GlobalScript.OptionsNumber = 1; }
			if (GUI.Button(new Rect(Width / 2 - Width * 0.165f, Height / 2 + Height * 0.075f, Width * 0.329f, Height * 0.117f), "Правила", customButton)) { GlobalScript.OptionsNumber = 2; }
			if (GUI.Button(new Rect(Width / 2 - Width * 0.165f, Height / 2 + Height * 0.209f, Width * 0.329f, Height * 0.117f), "Выход", customButton)) { Application.Quit(); }
		}

		else if (GlobalScript.OptionsNumber == 1) // Выбор уровня
		{
			// GUI.Button is evaluated first, so a locked level still draws and reacts to a press,
			// but the -2 test stops the load. Rows sit at 1, 2.25 and 3.5 icon heights, with
			// columns 1.75 icon widths apart.
			if (GUI.Button(new Rect(HorizontalIndent, IconsHW, IconsHW, IconsHW), "1", ButtonLevelChoise(StarsCountLevel1)) && StarsCountLevel1 != -2) { GlobalScript.LevelToLoad = 1; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 1.75F * IconsHW, IconsHW, IconsHW, IconsHW), "2", ButtonLevelChoise(StarsCountLevel2)) && StarsCountLevel2 != -2) { GlobalScript.LevelToLoad = 2; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 3.5F * IconsHW, IconsHW, IconsHW, IconsHW), "3", ButtonLevelChoise(StarsCountLevel3)) && StarsCountLevel3 != -2) { GlobalScript.LevelToLoad = 3; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 5.25F * IconsHW, IconsHW, IconsHW, IconsHW), "4", ButtonLevelChoise(StarsCountLevel4)) && StarsCountLevel4 != -2) { GlobalScript.LevelToLoad = 4; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 7F * IconsHW, IconsHW, IconsHW, IconsHW), "5", ButtonLevelChoise(StarsCountLevel5)) && StarsCountLevel5 != -2) { GlobalScript.LevelToLoad = 5; Application.LoadLevel(1);}			
			if (GUI.Button(new Rect(HorizontalIndent, 2.25F * IconsHW, IconsHW, IconsHW), "6", ButtonLevelChoise(StarsCountLevel6)) && StarsCountLevel6 != -2) { GlobalScript.LevelToLoad = 6; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 1.75F * IconsHW, 2.25F * IconsHW, IconsHW, IconsHW), "7", ButtonLevelChoise(StarsCountLevel7)) && StarsCountLevel7 != -2) { GlobalScript.LevelToLoad = 7; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 3.5F * IconsHW, 2.25F * IconsHW, IconsHW, IconsHW), "8", ButtonLevelChoise(StarsCountLevel8)) && StarsCountLevel8 != -2) { GlobalScript.LevelToLoad = 8; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 5.25F * IconsHW, 2.25F * IconsHW, IconsHW, IconsHW), "9", ButtonLevelChoise(StarsCountLevel9)) && StarsCountLevel9 != -2) { GlobalScript.LevelToLoad = 9; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 7F * IconsHW, 2.25F * IconsHW, IconsHW, IconsHW), "10", ButtonLevelChoise(StarsCountLevel10)) && StarsCountLevel10 != -2) { GlobalScript.LevelToLoad = 10; Application.LoadLevel(1);}			
			if (GUI.Button(new Rect(HorizontalIndent, 3.5F * IconsHW, IconsHW, IconsHW), "11", ButtonLevelChoise(StarsCountLevel11)) && StarsCountLevel11 != -2) { GlobalScript.LevelToLoad = 11; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 1.75F * IconsHW, 3.5F * IconsHW, IconsHW, IconsHW), "12", ButtonLevelChoise(StarsCountLevel12)) && StarsCountLevel12 != -2) { GlobalScript.LevelToLoad = 12; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 3.5F * IconsHW, 3.5F * IconsHW, IconsHW, IconsHW), "13", ButtonLevelChoise(StarsCountLevel13)) && StarsCountLevel13 != -2) { GlobalScript.LevelToLoad = 13; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 5.25F * IconsHW, 3.5F * IconsHW, IconsHW, IconsHW), "14", ButtonLevelChoise(StarsCountLevel14)) && StarsCountLevel14 != -2) { GlobalScript.LevelToLoad = 14; Application.LoadLevel(1);}
			if (GUI.Button(new Rect(HorizontalIndent + 7F * IconsHW, 3.5F * IconsHW, IconsHW, IconsHW), "15", ButtonLevelChoise(StarsCountLevel15)) && StarsCountLevel15 != -2) { GlobalScript.LevelToLoad = 15; Application.LoadLevel(1);}
			// The back button sits below the grid at 5.25 icon heights, centred and 18.3% of the
			// width wide.
			if (GUI.Button(new Rect(Width / 2 - Width * 0.0915f, 5.25F * IconsHW, Width * 0.183f, Height * 0.100f), "Назад", customButton)) { GlobalScript.OptionsNumber = 0; }
			// Escape is handled only on the grid and rules screens; the main screen does not react
			// to it here.
			if (Input.GetKeyDown(KeyCode.Escape)) { GlobalScript.OptionsNumber = 0; }
		}
		
		else // Правила
		{
			if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.457f, Screen.height * 0.8f, Width * 0.183f, Height * 0.100f), "Назад", customButton)) { GlobalScript.OptionsNumber = 0; }
			// The image height is taken from the screen width, which fixes its aspect at about
			// 0.32 height per unit of width.
			GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width * 0.457f, Screen.height * 0.1f, Screen.width * 0.915f, Screen.width * 0.293f), Rules);
			if (Input.GetKeyDown(KeyCode.Escape)) { GlobalScript.OptionsNumber = 0; }
		}
	}	
}
