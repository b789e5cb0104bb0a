using UnityEngine;

/// <summary>
/// Swipe-to-throw controller for one level: spawns that level's figure set, turns a touch drag into
/// a force on the bat, and draws the in-play overlay and pause menu.
/// </summary>
public class MobileThrowing : MonoBehaviour {
	public float Power = 5f; // Сила броска биты
	public string StickName = "Cylinder"; // Название объекта, где будет зажиматся палка
	public string DropZoneName = "DropZone"; // Точка падения биты
	private string CameraName = "MainCamera";
	public GameObject AdMobPlugin;
	private bool TouchEnabled = true;

	// Бита может двигать как угодно, но будет учитываться только её X и Z координаты
	// Для сравнения будет учитываться только две точки, поэтому бита не будет отклонятся в сторону
	public Transform Stick; // Бита
	public Transform DropZone; // Плоскость, по которому будет двигать палку
	
	// Start items
	private bool StopRecordingFirstHit;
	private Vector3 FirstHit; // Первое касание палки
	private Vector3 LastHit; // Последнее касание DropZone
	// End
	
	private bool ShowOptions;
	private bool EscKeyPressed;
	public GUIStyle customBox;
	public GUIStyle customButton;
	public GUIStyle btnPause;
	public GUIStyle btnRef;
	private bool ExitWindowShowed;
	
	public GUIStyle labelStyle;
	public Texture2D ExitWindow, LabelGorodkiImage, LabelBroskiImage, LevelName1;

	private Vector3 StickStartPosition;
	private Quaternion StickStartRotation;
	
	private RaycastHit hit;

	private float timer = 10;
	private float ButtonHeight = Screen.height * 0.07f; 
	private float ButtonWidth = Screen.width * 0.3f;

	public GameObject Figure1, Figure2, Figure3, Figure4, Figure5, Figure6, Figure7, Figure8, Figure9, Figure10, Figure11, Figure12, Figure13, Figure14, Figure15;
	
	public Texture2D LvlName1, LvlName2, LvlName3, LvlName4, LvlName5, LvlName6, LvlName7, LvlName8, LvlName9, LvlName10, LvlName11, LvlName12, LvlName13, LvlName14, LvlName15;
	
	// Use this for initialization
	void Start () {
		// Saved so ReturnStick can put the bat back exactly where the level began.
		this.StickStartPosition = this.Stick.position; // Это нужно для того, чтобы удобно управлять началом броска биты
		this.StickStartRotation = this.Stick.rotation; // Это нужно для того, чтобы вернуть ей нормальное положение

		this.Stick.rigidbody.Sleep();
		
		// Создаём 
		if (GlobalScript.LevelToLoad == 1)
			Instantiate(Figure1);
		
		if (GlobalScript.LevelToLoad == 2)
			Instantiate(Figure2);
		
		if (GlobalScript.LevelToLoad == 3)
			Instantiate(Figure3);
		
		if (GlobalScript.LevelToLoad == 4)
			Instantiate(Figure4);
		
		if (GlobalScript.LevelToLoad == 5)
			Instantiate(Figure5);
		
		if (GlobalScript.LevelToLoad == 6)
			Instantiate(Figure6);
		
		if (GlobalScript.LevelToLoad == 7)
			Instantiate(Figure7);
		
		if (GlobalScript.LevelToLoad == 8)
			Instantiate(Figure8);
		
		if (GlobalScript.LevelToLoad == 9)
			Instantiate(Figure9);
		
		if (GlobalScript.LevelToLoad == 10)
			Instantiate(Figure10);
		
		if (GlobalScript.LevelToLoad == 11)
			Instantiate(Figure11);
		
		if (GlobalScript.LevelToLoad == 12)
			Instantiate(Figure12);
		
		if (GlobalScript.LevelToLoad == 13)
			Instantiate(Figure13);
		
		if (GlobalScript.LevelToLoad == 14)
			Instantiate(Figure14);
		
		if (GlobalScript.LevelToLoad == 15)
			Instantiate(Figure15);
	}

	void Update() {

		if (Input.touchCount > 0 && GlobalScript.TouchEnabled)
		
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Конвертируем вектор 2 в вектор 3, так как нужно больше аргументов для ScreenPoint
				Vector2 touchPos = Input.GetTouch(0).position;
				Ray ray = camera.ScreenPointToRay(new Vector3(touchPos.x, touchPos.y, 0f));
	        	// Rays reach only 40 units; hits further away are ignored. hit.rigidbody is read
	        	// directly, so every collider within reach is expected to carry a rigidbody.
	        	if (Physics.Raycast(ray, out hit, 40f))
				{
					// FirstHit is taken only once per drag, on the first ray that lands on the
					// bat; later bat hits in the same drag are ignored.
					if (!StopRecordingFirstHit && hit.rigidbody.gameObject.name == StickName) // Начальное касание рисование (если это вообще законченное имя)
					{
						this.FirstHit = hit.point;
						this.LastHit = hit.point; // a drag released before the drop zone ends where it began
						StopRecordingFirstHit = true;
					}
					
					if (hit.rigidbody.gameObject.name == DropZoneName)
					{
						this.LastHit = hit.point; 
					}
	        	}
			}
			
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				print ("Ended");
				
				// A release without having touched the bat throws nothing and leaves the throw
				// count unchanged.
				if (StopRecordingFirstHit)
				{
					// The start point is pinned to a fixed depth and to the bat's own height, so
					// only the sideways X of the first touch shapes the throw direction.
					this.FirstHit.z = -11.69f;
					this.FirstHit.y = Stick.position.y;
					
					// Levelling the end point to the same height keeps the force horizontal, so
					// the throw never lifts or drives the bat into the ground.
					this.LastHit.y = FirstHit.y;

					// Force is proportional to swipe length: a swipe from x=0 to x=2 with Power 5
					// gives a force of 10 along X, plus the Z span scaled the same way.
					Vector3 dirResult = (LastHit - FirstHit);
					
					// Cleared before the force is applied so the next touch records a fresh start
					// point; only the first bat hit of a drag counts.
					this.StopRecordingFirstHit = false;
					
					Stick.rigidbody.AddForceAtPosition(dirResult * Power, FirstHit);
					Stick.rigidbody.WakeUp();

					++GlobalScript.ThrowCount;

					// The drop zone is put to sleep after release so it does not react to the
					// thrown bat.
					DropZone.rigidbody.Sleep ();
					
					// Turning this camera off hands the view to whichever other camera is active;
					// the refresh button turns it back on.
					GameObject.Find(CameraName).camera.enabled = false;
		    	}
		    }
		}
	}
	
	
	//======================
	private Texture2D LevelName(int LvlNumber)
	{
		if (LvlNumber == 1)
			return LvlName1;
		
		if (LvlNumber == 2)
			return LvlName2;
		
		if (LvlNumber == 3)
			return LvlName3;
		
		if (LvlNumber == 4)
			return LvlName4;
		
		if (LvlNumber == 5)
			return LvlName5;
		
		if (LvlNumber == 6)
			return LvlName6;
		
		if (LvlNumber == 7)
			return LvlName7;
		
		if (LvlNumber == 8)
			return LvlName8;
		
		if (LvlNumber == 9)
			return LvlName9;
		
		if (LvlNumber == 10)
			return LvlName10;
		
		if (LvlNumber == 11)
			return LvlName11;
		
		if (LvlNumber == 12)
			return LvlName12;
		
		if (LvlNumber == 13)
			return LvlName13;
		
		if (LvlNumber == 14)
			return LvlName14;

		if (LvlNumber == 15)
			return LvlName15;

		return null;
	}
	//=======================
	
	void OnGUI()
	{
		
		
		// Escape does the same as the pause button: freezes time, blocks throwing touches and
		// loads the ad banner.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ShowOptions = true;
			Time.timeScale = 0;
			GlobalScript.TouchEnabled = false;
			AdMobPlugin.GetComponent<AdMobPlugin>().Load();
		}
		
		// The pause menu appears only while the global flag allows it; otherwise the overlay
		// branch runs even if ShowOptions is set.
		if (ShowOptions && GlobalScript.ESCKeyEnabled)
		{
			GUI.Box(new Rect(Screen.width * 0.25f, 0f, Screen.width * 0.5f, Screen.height * 0.8f), string.Empty , customBox);
			if (!ExitWindowShowed)
			{
				if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.146f, Screen.height / 2 - Screen.height * 0.12f, Screen.width * 0.29f, Screen.height * 0.117f), "Продолжить", customButton))
				{
					ShowOptions = false;
					Time.timeScale = 1;
					GlobalScript.TouchEnabled = true;
					AdMobPlugin.GetComponent<AdMobPlugin>().Hide();
				}
			
				if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.146f, Screen.height / 2 + Screen.height * 0.005f, Screen.width * 0.29f, Screen.height * 0.117f), "Выйти в меню", customButton))
				{
					// Time scale and touches are global and survive scene loads, so both are reset
					// here or the menu would stay frozen and the next level would ignore swipes.
					Application.LoadLevel(0);
					Time.timeScale = 1;
					GlobalScript.TouchEnabled = true;
					AdMobPlugin.GetComponent<AdMobPlugin>().Hide();
				}
				
				if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.146f, Screen.height / 2 + Screen.height * 0.13f,  Screen.width * 0.29f, Screen.height * 0.117f), "Выход", customButton))
				{
					ExitWindowShowed = true;
				}
			}
			else if (ExitWindowShowed)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.height * 0.56f, Screen.height / 2 - Screen.height * 0.13f, Screen.height * 1.12f, Screen.height * 0.39f), ExitWindow);
				
				if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.146f,  Screen.height / 2 + Screen.height * 0.08f, Screen.width * 0.14f, Screen.height * 0.09f), "Да", customButton))
				{
					Application.Quit();
				}
				
				if (GUI.Button(new Rect(Screen.width / 2,  Screen.height / 2 + Screen.height * 0.08f, Screen.width * 0.14f, Screen.height * 0.09f), "Нет", customButton))
				{
					ExitWindowShowed = false;
				}			
			}
		}else if (GlobalScript.ShowIcons)
		{
			// The level title shows for the first 10 seconds of unpaused play; the countdown does
			// not advance while the menu is open, and only the repaint pass of a frame counts it.
			if (Event.current.type == EventType.Repaint)
				timer -= 1 * Time.deltaTime;
			
			if (timer > 0)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width * 0.2f, Screen.height * 0.06f, Screen.width * 0.4f, Screen.width * 0.08f), LevelName(GlobalScript.LevelToLoad));
			}
			GUI.DrawTexture(new Rect(Screen.height * 0.066f, Screen.height - Screen.height * 0.066f - Screen.height * 0.214f, Screen.height * 0.214f, Screen.height * 0.214f), this.LabelGorodkiImage);
			GUI.Label (new Rect(Screen.height * 0.066f + Screen.height * 0.08f, Screen.height - Screen.height * 0.066f - Screen.height * 0.107f, Screen.height * 0.05f, Screen.height * 0.05f), GlobalScript.SticksCount.ToString(), labelStyle);
			
			GUI.DrawTexture(new Rect(Screen.width - Screen.height * 0.066f - Screen.height * 0.214f, Screen.height - Screen.height * 0.066f - Screen.height * 0.214f, Screen.height * 0.214f, Screen.height * 0.214f), this.LabelBroskiImage);
			GUI.Label (new Rect(Screen.width - Screen.height * 0.066f - Screen.height * 0.08f - Screen.height * 0.05f, Screen.height - Screen.height * 0.066f - Screen.height * 0.107f, Screen.height * 0.05f, Screen.height * 0.05f), GlobalScript.ThrowCount.ToString(), labelStyle);
			
			if (GUI.Button(new Rect(Screen.height * 0.066f, Screen.height * 0.05f, Screen.height * 0.214f, Screen.height * 0.214f), string.Empty, btnPause)) // Кнопка "пауза"
			{
				ShowOptions = true;
				Time.timeScale = 0;
				GlobalScript.TouchEnabled = false;
				AdMobPlugin.GetComponent<AdMobPlugin>().Load();
			}
			
			if (GUI.Button(new Rect(Screen.width - Screen.height * 0.284f, Screen.height * 0.05f, Screen.height * 0.214f, Screen.height * 0.214f), string.Empty, btnRef)) // Кнопка "обновить"
			{
				ReturnStick();
				GameObject.Find(CameraName).camera.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Sleeping the rigidbody first stops leftover velocity from moving the bat after it is placed
	/// back.
	/// </summary>
	void ReturnStick()	// Отправление палки назад
	{
		Stick.rigidbody.Sleep();
		Stick.position = StickStartPosition;
		Stick.rotation = StickStartRotation;
	}
}
