using UnityEngine;

/// <summary>
/// The state that the scenes share. No scene holds it, and the level, tyre, taxi and mode choices
/// must outlive Application.LoadLevel, so it is a plain object made on first use.
/// </summary>
public class GameManager {

	private static GameManager instance = null;
	public static GameManager Instance {
		get {
			if (instance == null)
				instance = new GameManager ();
			return instance;
		}
	}

	// Chosen in the menus.
	public int currentLevel;
	public int selectedMode;
	public int taximodel;
	// The free first tyre, so that SelectCar.ChangeTex can always put a texture back.
	public int Texturenum = 1;

	// Play state.
	public bool startTimer;
	public bool countingStatus;
	public bool pauseStatus;
	public bool gameoverStatus;
	public bool gameovercondtion;
	public bool gameoverhitground;
	public bool levelwin;
	public bool ischeckgame;
	public bool isTheifCaught;
	public bool Abletodrive;
	public bool Seatbeltcheckrun;
	public bool isAccelUp;
	// Nothing turns the brake on elsewhere, and BreakDown/BreakUp need it.
	public bool isbreakenable = true;
	public float timerTime;
	public int currentCamera;
	public int numBoxes;
	public int numoflevel;
	public int numofpessenger;

	// Indicators and turns. The click counts start odd, so the first tap lights an indicator and
	// the first map tap turns the map camera off.
	public bool left;
	public bool right;
	public bool leftindicator;
	public bool rightindicator;
	public bool checkbuttonleftpress;
	public bool checkbuttontightpress;
	public bool Leftcheck;
	public bool Rightcheck;
	public int leftoneclick = 1;
	public int rightoneclick = 1;
	public int MapChange = 1;
	public int dropdown;

	// Objects that Controllsnew finds at Start.
	public GameObject Death;
	public GameObject WrongLane;
	public GameObject TurnWithout;
	public GameObject SpeedExceded;
	public GameObject noseatbelt;
	public GameObject redspot;
	public GameObject tutroilstart;
}
