/*
 * Runs one level of a driving game in a single scene. Start looks up the scene's UI and warning
 * objects, hides the levels not being played and resets the shared GameManager flags. Update then
 * polls those flags every frame to drain the clock, catch turn-signal and seatbelt violations,
 * deduct life, and trigger the out-of-fuel, win and game-over dialogs. Methods not called in this
 * file flip input flags, indicator state, tutorial popups and shop panels, and most of them do
 * nothing while isGamePaused reports a pause or game over. Freezing uses Time.timeScale and
 * AudioListener.pause, and progress lives in PlayerPrefs keys for fuel, life, money and unlocked
 * tracks.
 */
using System;
using System.Collections;
using UnityEngine;


public class Controllsnew : MonoBehaviour {
	
	public bool 		isAccelEnabled;
	public bool 		isBreakEnabled;
	public bool 		isDriveEnabled;
	public bool 		isReverseEnabled;

    public  GameObject cameraArray;
	
	public 		GameObject tyres;
	public GameObject xp;
	
 
	public GameObject dashBoard;

	private GameObject dialogBox;
	private GameObject gameOverText;
	private GameObject winText;
	private GameObject pauseText;
	private GameObject nextLevelBtn;
	private GameObject resumeBtnObj ;
	
	private GameObject gameStop;
	private GameObject frontWheel;
	private GameObject rareWheel;
	
	private GameObject Loading;
	
	
	private GameObject helpDialog1;
	private GameObject helpScreen;
	
	private GameObject level;

    private GameObject Car1onTrailer;

    private GameObject Mapcamera;

    private GameObject Car2onTrailer;


	private GameObject timerObject;
	
	private GameObject levelback;		
	/// <summary>
	/// Seconds left on the level clock; Start sets it to 180, and Update lowers it by 0.05 per
	/// frame while the clock runs and mirrors it into GameManager.timerTime.
	/// </summary>
	float initialTime ;
	float lapTime ;
	float seconds;
	float fraction;
		
	private GameObject animationObj;
	
	
	/// <summary>
	/// Set the first time the clock drops below 30, so the FuelSound warning starts only once per
	/// level.
	/// </summary>
	private bool isFuelReserve;
	
	/// <summary>
	/// Cleared when the Outfuel panel is shown so it slides in only once, and set again by
	/// buy100coins and buyforfree after a refill.
	/// </summary>
	private bool enoughbool;
	
	private bool ChangeVelocity;
	/// <summary>
	/// Guards gameWin so a levelwin flag is acted on only once in this scene.
	/// </summary>
	private bool islevel;
	/// <summary>
	/// Makes the life-exhausted check in Update call gameOver only once.
	/// </summary>
	private bool gameoveronce;
	/// <summary>
	/// Set by Seatbelt; seatbelcheck reads it to decide whether accelerating earns a seatbelt
	/// penalty.
	/// </summary>
	private bool isseatbealtouch;
	/// <summary>
	/// Holds "gameover", "win" or "pause". showDialog uses it to pick which dialog parts to hide,
	/// and replayBtn uses it to undo the level increment made by a win.
	/// </summary>
	private string gameStatus;
	
	private GameObject animCamera;
	private GameObject Levelback;
	private GameObject animControlls;
	private GameObject camertk2dcam;
	private GameObject PlayerObj;
	
	
	void Start(){
		
            // Every load of this scene starts with a full tank of 250.
            PlayerPrefs.SetFloat("Fuelvalue",250);
            
          
		
        GameManager.Instance.selectedMode =2;
		// Deactivates Level1 to Level6 except the one matching GameManager.currentLevel.
		enablelevel();
		
		// Time scale and audio pause carry over between scene loads, so a freeze left by
		// stopEnvironment before a reload is undone here.
		Time.timeScale = 1f;
		AudioListener.pause = false;

		isAccelEnabled 			= false;
		islevel=true;
		isBreakEnabled 			= false;
		isDriveEnabled 			= true;
		isReverseEnabled 		= false;
		enoughbool = true;
		AudioListener.pause = false;
		
		GameManager.Instance.currentCamera = 1;
				
		GameManager.Instance.numBoxes = 0;
		
		// GameObject.Find only returns active objects, so every lookup below runs before any of
		// these objects are hidden further down.
		dashBoard 				= GameObject.Find("DashBoard");
		dialogBox 				= GameObject.Find("DialogBox");
		gameOverText 			= GameObject.Find("GameOverText");
		resumeBtnObj 			= GameObject.Find("ResumeBtn");
        Loading=                GameObject.Find("Loading");
        Mapcamera=              GameObject.Find("MapCamera");

		winText 				= GameObject.Find("WinText");
		pauseText 				= GameObject.Find("PauseText");
		GameManager.Instance.Death =                GameObject.Find("Death");
		GameManager.Instance.WrongLane =            GameObject.Find("WrongLane");
		GameManager.Instance.TurnWithout =          GameObject.Find("TurnWithout");
		GameManager.Instance.SpeedExceded =         GameObject.Find("SpeedExceded");
		GameManager.Instance.noseatbelt =           GameObject.Find("Seatbelt");
		
		
		
		pauseText 				= GameObject.Find("PauseText");
		frontWheel 				= GameObject.Find("Collider_Bottom");
		rareWheel				= GameObject.Find("WheelRR");
        helpDialog1				= GameObject.Find ("HelpDialog1");
          
      
      
        nextLevelBtn=GameObject.Find("NextButton");
        Levelback               =GameObject.Find("Levelback");
		
		
		helpScreen				= GameObject.Find ("HelpScreen");
		timerObject				= GameObject.Find("TimerTxt");
		
		level					=GameObject.Find("Level");
		
		mainCamera 				= GameObject.Find("Main_Camera");
		animationObj 			= GameObject.Find("Animation");
		animCamera 				= GameObject.Find("AnimationCamera");
        camertk2dcam            =GameObject.Find("ControllsAcc");
		GameManager.Instance.redspot            =GameObject.Find("Reach");

        PlayerObj               =  GameObject.Find("Player");
		
		GameManager.Instance.tutroilstart    =    GameObject.Find("TutroilScreen");
		
		
		animCamera.SetActive(false);

		
	GameManager.Instance.Abletodrive=	false;

	
		// Loading and Levelback stay hidden until NextBtn shows them for the level transition.
		Loading.SetActive(false);
		Levelback.SetActive(false);
		
		GameManager.Instance.Leftcheck             = false;
		GameManager.Instance.Rightcheck            = false;
		GameManager.Instance.levelwin              =false;
		
		
		
		isFuelReserve 			= false;
		// The clock starts at 180; Update explains how fast it drains.
		lapTime 				= 180.0f ;
		GameManager.Instance.timerTime 		= 180.0f ;
		
		
		// Move the dash board away
		dashBoard.transform.localPosition 		= new Vector3 (-8, 0, 6);
		// The dialog is parked at the same off-screen local x of -8 that resumeBtn returns it to.
		dialogBox.transform.localPosition 		= new Vector3 (-8, 0, 6);
		
		// Set starting states for states
		GameManager.Instance.countingStatus 		= true;
		GameManager.Instance.pauseStatus 			= false;
		GameManager.Instance.gameoverStatus 		= false;
        // currentCamera starts at 1, and this bumps it to 2 now that the paused and game-over
        // flags of an earlier game are cleared.
        SetCurrentCamera();

		// The clock runs by default, and level one turns it back off below until its tutorial is
		// finished.
		GameManager.Instance.startTimer 			= true;
		
		GameManager.Instance.isTheifCaught 		= false;
        GameManager.Instance.Seatbeltcheckrun =false;
        GameManager.Instance.isAccelUp=false;
        GameManager.Instance.ischeckgame=false;

        // Life starts at 114 and each violation costs 18; the penalty block in Update traces how
        // many violations that allows.
        PlayerPrefs.SetInt("life", 114);
        // All three tutorial popups start hidden. Level one shows pop1 below, and showdialog2,
        // showdialog3 and finishAlldialog step through the rest.
        pop1.SetActive(false);
        pop2.SetActive(false);
        pop3.SetActive(false);

        GameManager.Instance.gameovercondtion = false;
        GameManager.Instance.tutroilstart.SetActive(false);
        GameManager.Instance.redspot.SetActive(false);

        
      // Pulses the seatbelt button between scale 1 and 1.2 every half second until Seatbelt hides
      // it.
      iTween.ScaleTo(GameObject.Find("Seatbeltbtn"), iTween.Hash("x",1.2, "y",1.2, "z",1, "time", 0.5f, "loopType", iTween.LoopType.pingPong ));
      
      
      // Level one opens on the first tutorial popup with time and the countdown frozen and
      // controls hidden, until finishAlldialog.
      if (GameManager.Instance.currentLevel == 1)
      {
          
          pop1.SetActive(true);
          GameManager.Instance.startTimer = false;
          StartCoroutine(stopEnvironment());
          controlls.SetActive(false);
          
      }
      
      // xp is parked at local y 15 until Update slides it in on a penalty.
      xp.transform.localPosition = new Vector2(xp.transform.localPosition.x, 15f);
      // Moves the spawn and start points for levels 3 to 6.
      postion();
      
	}
	
    /// <summary>
    /// In mode 1 this hides the current level's Level object. Start sets mode 2, so that branch
    /// only runs if the mode is changed afterwards.
    /// </summary>
    void NotificationEnabler()
    {
        if (GameManager.Instance.selectedMode == 1) 
        {
                GameObject.Find("Level" + GameManager.Instance.currentLevel).SetActive(false);
        	    Debug.Log ("Free Mode");
        }
        else
        {
        }
        
     }   
	/// <summary>
	/// The order of checks matters. The penalty block at the top consumes a gameovercondtion raised
	/// by the indicator checks lower down on the previous frame, and the life check right after it
	/// can end the game in the same frame as the last deduction.
	/// </summary>
	void Update()
	{
        
        
        
        // A penalty slides xp in over 3 seconds, deducts 18 life once and clears the flag.
        // Starting from 114, six penalties leave 6 life. The seventh still runs because 6 > 0,
        // which drops life to -12, so the next check calls gameOver.
        if(GameManager.Instance.gameovercondtion && PlayerPrefs.GetInt("life")>0 )
        {
            
            
            xp.transform.localPosition =new  Vector3 (4.456818f,-6.003304f,-0.3018522f);
             iTween.MoveTo( xp, iTween.Hash( "y", -1.129895, "easeType", iTween.EaseType.linear, "time" , 3.0f, "onComplete", "", "oncompletetarget", gameObject, "islocal", true ) );
              PlayerPrefs.SetInt("life",PlayerPrefs.GetInt("life") - 18);
             GameManager.Instance.gameovercondtion = false;
        }
        
        else{
        }
        
        // Out of fuel: this stops the clock and bounces the Outfuel panel to the centre, naming
        // stopEnvironment as the completion message. Clearing enoughbool keeps the tween from
        // restarting every frame.
        if(PlayerPrefs.GetFloat("Fuelvalue")<0.5 && enoughbool )
        {   
            GameManager.Instance.startTimer =false;
         iTween.MoveTo( Outfuel, iTween.Hash( "position", new Vector3(0, 0, Outfuel.transform.position.z),  "easeType", iTween.EaseType.easeOutBounce, "time" , 0.5f, "onComplete", "stopEnvironment", "oncompletetarget", gameObject, "islocal", true ) );
         enoughbool=false;
        }
        
         if(PlayerPrefs.GetInt("life")<1 && (!gameoveronce))
        {
            
            gameoveronce = true;
            gameOver();
        }
        
         // levelwin and islevel are both cleared so gameWin runs a single time.
         if(GameManager.Instance.levelwin && islevel)
        {
              Debug.Log("inside the game win");
            islevel = false;
            GameManager.Instance.levelwin = false;
           
    		gameWin();
            
        }
        
        // A ground-hit flag raised while the game is still running is simply cleared here.
        if(GameManager.Instance.gameoverhitground&& !GameManager.Instance.gameoverStatus)
        {
            GameManager.Instance.gameoverhitground = false;
            
        }
        
        // gameOver clears countingStatus, which keeps this check from firing again on later frames
        // once time is out.
        if(GameManager.Instance.timerTime < 1.0f && GameManager.Instance.countingStatus)
		{
            GameObject.Find("FuelSound").audio.Stop();
			
			gameOver();
		}
        
        // The clock drains per frame, not per second. From 180 it passes below 30 after roughly
        // 3,000 frames and below 1 after roughly 3,580, which ends the level. It stops whenever
        // startTimer is cleared or pauseStatus is set.
        if( GameManager.Instance.startTimer && ! GameManager.Instance.pauseStatus )
		{   
           Debug.Log("inside the timer");
		    
        lapTime = lapTime -0.05f;
        
        GameManager.Instance.timerTime = lapTime;
        
			
			if(GameManager.Instance.timerTime < 30.0f && !isFuelReserve)
			{
				isFuelReserve = true;
				GameObject.Find("FuelSound").audio.Play();
			}
		}
        
        // On level one, driving is unlocked only after Seatbelt sets Seatbeltcheckrun; every other
        // level always allows it.
        if(GameManager.Instance.currentLevel == 1 && GameManager.Instance.Seatbeltcheckrun){
            GameManager.Instance.Abletodrive=	true;
        }
        
        else if(GameManager.Instance.currentLevel != 1)
        {
             GameManager.Instance.Abletodrive=	true;
        }
		
       
       
       // Fires when a left turn is flagged through leftindicator and checkbuttonleftpress while
       // the left indicator is off and the clock runs. It shows only the TurnWithout warning and
       // raises a penalty that the top of the next Update applies. Both trigger flags are cleared,
       // so one turn costs one penalty.
       if(!GameManager.Instance.left && GameManager.Instance.startTimer && GameManager.Instance.leftindicator && GameManager.Instance.checkbuttonleftpress)
       {
         
           GameManager.Instance.Death.SetActive(false);
           GameManager.Instance.WrongLane.SetActive(false);
           GameManager.Instance.TurnWithout.SetActive(true);
           GameManager.Instance.SpeedExceded.SetActive(false);
           GameManager.Instance.noseatbelt.SetActive(false);
           GameManager.Instance.checkbuttonleftpress = false;
           GameManager.Instance.gameovercondtion = true;
           GameManager.Instance.leftindicator = false;
       }
        // Mirror of the left check for right turns, which also plays the violation sound unless it
        // is already playing.
        if(!GameManager.Instance.right  && GameManager.Instance.startTimer &&  GameManager.Instance.rightindicator && GameManager.Instance.checkbuttontightpress)
       {   
         
           GameManager.Instance.Death.SetActive(false);
           GameManager.Instance.WrongLane.SetActive(false);
           GameManager.Instance.TurnWithout.SetActive(true);
           GameManager.Instance.SpeedExceded.SetActive(false);
           GameManager.Instance.noseatbelt.SetActive(false);
           GameManager.Instance.rightindicator = false;
           GameManager.Instance.checkbuttontightpress = false;
           if(!GameObject.Find("voidlationsound").audio.isPlaying)
           {
           GameObject.Find("voidlationsound").audio.Play();
           }
           GameManager.Instance.gameovercondtion = true;
       }
       
       
       // A new seatbelt coroutine starts every frame; checkonce inside it keeps them from stacking
       // penalties.
       StartCoroutine(seatbelcheck());
         
    }
	
	
	/// <summary>
	/// isGamePaused returned false, so pauseStatus is false here and the toggle sets it to true
	/// before pauseGame shows the dialog. The button is ignored once the clock has stopped.
	/// </summary>
	private void pauseButton()
	{
		if (!isGamePaused() && GameManager.Instance.startTimer)
		{
			GameManager.Instance.pauseStatus =!GameManager.Instance.pauseStatus;
			
			pauseGame();
		}
	}
	
	
	/// <summary>
	/// Pedal presses are ignored while paused or after game over.
	/// </summary>
	private void AccelDown()
	{
		if(!isGamePaused())
		{
			isAccelEnabled 					= true;
		}
	
	}
	
	/// <summary>
	/// Unlike ReverseUp and BreakUp, the flag is cleared even while paused, so releasing the pedal
	/// during a pause still stops acceleration.
	/// </summary>
	private void AccelUp()
	{
		if(!isGamePaused())
		{ 
            Debug.Log("Accel press");
	    }
	    
	    isAccelEnabled = false;
	}
	
	
	
	private void ReverseDown()
	{
		if(!isGamePaused())
		{
			isReverseEnabled				= true;
		}
	}
	
	private void ReverseUp()
	{
		if(!isGamePaused())
		{ 
            isReverseEnabled = false;
	    }
	            
        
	}
	
	/// <summary>
	/// Braking also needs GameManager.isbreakenable; with it off, neither press nor release changes
	/// isBreakEnabled.
	/// </summary>
	private void BreakDown()
	{
		if(!isGamePaused() && GameManager.Instance.isbreakenable)
		{
			isBreakEnabled 					= true;
		}
	}
	
	
	private void BreakUp()
	{
		if(!isGamePaused() && GameManager.Instance.isbreakenable)
		{
			isBreakEnabled 		= false;
		}
	}
	
	/// <summary>
	/// Each call flips between driving forward and not; DriveBack forces it off even while paused.
	/// </summary>
	private void DriveForward()
	{ 
		if(!isGamePaused())
		{	
			
			isDriveEnabled 	= !isDriveEnabled;
		}
	}
	
	private void SetCurrentCamera()
	{ 
		if(!isGamePaused())
		{	
			GameManager.Instance.currentCamera++;
		}
	}
	
	
	private void DriveBack()
	{ 
		isDriveEnabled 		= false;
	}
	
	
	
	/// <summary>
	/// Stops the clock and marks game over, after which isGamePaused is true and the input handlers
	/// do nothing. It then hides the current level, plays the sound, calls GSSdk sequence 0 and
	/// shows the dialog in its game-over layout.
	/// </summary>
	private void gameOver()
	{
		GameManager.Instance.isTheifCaught = false;
		
		GameManager.Instance.startTimer 			= false;
		GameManager.Instance.gameoverStatus		= true;
		GameManager.Instance.countingStatus 		= false;
		
		gameStatus 			= "gameover";
		
		GameObject.Find("Level" + GameManager.Instance.currentLevel).SetActive(false);

		GameObject.Find("GameOverSound").audio.Play();
		
		GSSdk.Instance.ShowSequence(0);
        showDialog();
	}
	
	/// <summary>
	/// showDialog runs before currentLevel is incremented. Its level-6 test therefore sees the
	/// level just finished and hides the next button after the last level. A win adds 100 money.
	/// </summary>
	private void gameWin()
	{
		gameStatus 			= "win";
		GameManager.Instance.startTimer = false;

		
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+100);
			
		GameObject.Find("WinSound").audio.Play();
		
		
		showDialog();
		
		GameManager.Instance.currentLevel++;
		
		// trackcounter only grows, by one per win up to 7, and only when the new level is beyond
		// it. With a counter of 2, winning level 2 makes currentLevel 3 and stores 3. Replaying
		// level 1 afterwards makes currentLevel 2, which leaves the counter at 3.
		int count=PlayerPrefs.GetInt("trackcounter",0);
		
		if(count<7 && GameManager.Instance.currentLevel>count)
		{
		 count++;

		   PlayerPrefs.SetInt("trackcounter", count);   
		}
		
	   
	    
	    GSSdk.Instance.ShowSequence(3);
	}
	
	/// <summary>
	/// Shows the dialog in its pause layout, which keeps the resume button visible, and calls GSSdk
	/// sequence 1.
	/// </summary>
	private void pauseGame()
	{
		GameManager.Instance.pauseStatus 			= true;
		gameStatus 			= "pause";
		     
		showDialog();

		GSSdk.Instance.ShowSequence(1);
	}
    
    private GameObject mainCamera;
    
	/// <summary>
	/// Shared by game over, win and pause. It sets ischeckgame, hides the tutorial overlay and red
	/// spot, and hides the dialog parts that do not belong to gameStatus. It then bounces the
	/// dialog from its off-screen spot to the centre. Hidden parts stay hidden until
	/// resetFinalDialog runs or the scene reloads.
	/// </summary>
	private void showDialog()
	{
        GameManager.Instance.ischeckgame =true;
		
        GameManager.Instance.tutroilstart.SetActive(false);
        GameManager.Instance.redspot.SetActive(false);
        
		if(gameStatus == "gameover")
		{
           
            
            winText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(false);
			
		}
		else if (gameStatus == "win")
		{
			gameOverText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			
			if(GameManager.Instance.currentLevel == 6)
			{
				nextLevelBtn.SetActive(false);
			}
			
		}
		else if(gameStatus == "pause")
		{
			winText.SetActive(false);
			gameOverText.SetActive(false);
			nextLevelBtn.SetActive(false);
		}
		
		iTween.MoveTo( dialogBox, iTween.Hash( "position", new Vector3(0, 0, dialogBox.transform.position.z),  "easeType", iTween.EaseType.easeOutBounce, "time" , 0.5f, "onComplete", "stopEnvironment", "oncompletetarget", gameObject, "islocal", true ) );
		
		
	}

  
    /// <summary>
    /// The out-of-fuel, buy-money and purchase panels are shown by moving them to local x 0 and
    /// hidden by moving them to x 10.
    /// </summary>
    public GameObject Outfuel;
    public GameObject buymoney;
    public GameObject purchasemoney;
    /// <summary>
    /// Level-one tutorial popups, shown one at a time.
    /// </summary>
    public GameObject pop1;
    public GameObject pop2;
    public GameObject pop3;
    
    public GameObject controlls;
    public GameObject tutroil;

    
	/// <summary>
	/// Undoes the freeze, clears the pause and slides the dialog back to x -8, where Start parked
	/// it. resetFinalDialog then re-enables the parts that showDialog hid.
	/// </summary>
	private void resumeBtn()
	{
        Debug.Log("Resume button clicked !");
		GameManager.Instance.pauseStatus = false;
		
        Time.timeScale = 1;
		AudioListener.pause = false;
        GameManager.Instance.ischeckgame =false;

		iTween.MoveTo( dialogBox, iTween.Hash( "position", new Vector3(-8, dialogBox.transform.position.y, dialogBox.transform.position.z),  "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time" , 0.5f,"onComplete","resetFinalDialog", "oncompletetarget", gameObject) );
	}
	
	
	/// <summary>
	/// Time scale is reset before loading scene 0 because it carries over between scenes.
	/// </summary>
	private void mainMenuBtn()
	{
		Time.timeScale = 1f;

        Application.LoadLevel(0);
		
	}
	
	
	/// <summary>
	/// gameWin has already advanced currentLevel, so a replay after a win steps it back to reload
	/// the level just played.
	/// </summary>
	private void replayBtn()
	{
		if(gameStatus == "win")
		{
			GameManager.Instance.currentLevel --;
		}
		
		Time.timeScale = 1f;
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// gameWin already advanced currentLevel, so the LevelPre preview and the reloaded scene both
	/// belong to the next level. The dialog is pushed to x 50, out of view, and fuel is refilled.
	/// The loading bar then grows over 5 seconds before loadlevel reloads this scene, whose Start
	/// enables the new level.
	/// </summary>
	private void NextBtn()
	{
		Time.timeScale = 1f;
        Levelback.SetActive(true);
        Loading.SetActive(true);
        dialogBox.transform.position =  new Vector3(50f, 0, dialogBox.transform.position.z);
        
        Debug.Log("Show dialog ");
       iTween.MoveTo(GameObject.Find("LevelPre"+GameManager.Instance.currentLevel), iTween.Hash("position", new Vector3(0,0, dialogBox.transform.position.z),   "easeType", iTween.EaseType.linear, "time" , 0.01f, "onComplete", "", "oncompletetarget", gameObject, "islocal", true ) );
        
		PlayerPrefs.SetFloat("Fuelvalue",250);
         
        iTween.ScaleTo(GameObject.Find("loadingbar"), iTween.Hash("x",1.91f, "easeType", iTween.EaseType.linear, "time", 5, "onComplete", "loadlevel", "oncompletetarget", gameObject));
			
	}
	
	
	/// <summary>
	/// Restores the four objects that showDialog may have deactivated, so the next dialog starts
	/// from a full set.
	/// </summary>
	private void resetFinalDialog()
	{
		
		
		winText.SetActive(true);
		gameOverText.SetActive(true);
		pauseText.SetActive(true);
		nextLevelBtn.SetActive(true);
		
	}
	
	private void CheckTaskCompletion()
	{

	}
	
	

	
	/// <summary>
	/// True while paused or after game over; most input handlers return early on it.
	/// </summary>
	private bool isGamePaused()
	{
		if(GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus)
		{
			return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Hides the luggage, clears the box count, and shows the Loaded notice with its sound.
	/// </summary>
	private void loadCars(int num)
	{ 	
        Debug.Log("LoadCar");
		GameObject.Find("Luguage").SetActive(false);
        
        
        GameManager.Instance.numBoxes = 0;
        
		
		StartCoroutine(showNotification(GameObject.Find("Loaded")));

		GameObject.Find("BoxSound").audio.Play();
	}
	
	
	/// <summary>
	/// Setting pauseStatus stops the clock in Update and blocks input while the notice is up: 6
	/// seconds on screen plus 1 second after it starts sliding out. WaitForSeconds uses scaled
	/// time, so a zero time scale holds it.
	/// </summary>
	IEnumerator showNotification(GameObject gameObj)
	{
		// Raise the Pause Flag
		GameManager.Instance.pauseStatus 			= true;

		animateDialog(gameObj, new Vector3 (-0.43f, -0.12f, 6));
		
		yield return new WaitForSeconds(6f);
		
		animateDialog(gameObj, new Vector3 (-8, 0, 6));
		

		yield return new WaitForSeconds(1.0f);
		
		GameManager.Instance.pauseStatus 			= false;
	}
	
	
	/// <summary>
	/// Every dialog move uses local coordinates, linear easing and half a second.
	/// </summary>
	private void animateDialog(GameObject gameObj, Vector3 points)
	{	
		iTween.MoveTo( gameObj, iTween.Hash( "position", points, "islocal", true, "easeType", iTween.EaseType.linear, "time" , 0.5f) );
		
	}
	
	
	/// <summary>
	/// Only opens while the clock runs; hideHelpScreen restarts the clock.
	/// </summary>
	private void showHelpScreen()
	{
		if(GameManager.Instance.startTimer)
		{
			animateDialog(GameObject.Find("HelpScreen"), new Vector3 (0, 0, 6));
		}
	}
	
	
	private void hideHelpScreen()
	{
		animateDialog(GameObject.Find("HelpScreen"), new Vector3 (-8, 0, 6));
		
		GameManager.Instance.startTimer = true;
	}
	
	
    
    /// <summary>
    /// Pauses all audio and sets the time scale to zero, which freezes scaled time until something
    /// sets it back to 1, as resumeEnvironment, resumeBtn and Start do.
    /// </summary>
    IEnumerator stopEnvironment()
    {
      Debug.Log("Stop Environment called!");
       
       AudioListener.pause = true;
       Time.timeScale = 0;
       yield return new WaitForSeconds(1.0f);
    }
    
     /// <summary>
     /// Restores time and audio, restarts the clock and shows the controls; the shop handlers and
     /// finishAlldialog use it to leave a freeze.
     /// </summary>
     private void resumeEnvironment()
   {
        Time.timeScale = 1;
        GameManager.Instance.startTimer =true;
        
		AudioListener.pause = false;
        controlls.SetActive(true);
   }
    
    IEnumerator AfterRotateBody()
    {
        yield return new WaitForSeconds(2.0f);
        
    }
    
    
    /// <summary>
    /// Using the left indicator always turns the right one off. Left is on when leftoneclick is
    /// even after the increment, so presses alternate: a count going from 3 to 4 starts the blink,
    /// and 4 to 5 stops it.
    /// </summary>
    private void left()
    {
        GameManager.Instance.right = false;
        GameObject.Find("indiactorright").GetComponent<BlinkEffect>().stopBlinkEffec();
        
        GameManager.Instance.leftoneclick++;
        
       if(GameManager.Instance.leftoneclick %2 == 0)
        
      {    
           
           GameManager.Instance.left = true;
           GameObject.Find("indiactorleft").GetComponent<BlinkEffect>().startBlinkEffect();
        }
        
        else
       {
        Debug.Log("insde the false left");
         GameObject.Find("indiactorleft").GetComponent<BlinkEffect>().stopBlinkEffec();
         GameManager.Instance.left = false;
       }
    }
    
    /// <summary>
    /// Mirror of left: it clears the left indicator, then toggles the right one by the parity of
    /// rightoneclick.
    /// </summary>
    private void right()
    {
        GameObject.Find("indiactorleft").GetComponent<BlinkEffect>().stopBlinkEffec();
        GameManager.Instance.left = false;
        GameManager.Instance.rightoneclick ++;
        
        if(GameManager.Instance.rightoneclick %2 == 0)
        {
            GameObject.Find("indiactorright").GetComponent<BlinkEffect>().startBlinkEffect();
            GameManager.Instance.right = true;
            
        }
        
        else
        {

            GameObject.Find("indiactorright").GetComponent<BlinkEffect>().stopBlinkEffec();
            GameManager.Instance.right = false;
            Debug.Log("insde the false btn righr");
        }
        
    }
    
    /// <summary>
    /// Alternates the back button between local y -2.71 and -3.85 on each call, by the parity of
    /// GameManager.dropdown.
    /// </summary>
    private void dropdownup()
{
 
 if(GameManager.Instance.dropdown %2 == 0)
 {
   iTween.MoveTo( GameObject.Find("backbtn"), iTween.Hash( "y", -2.71,  "islocal", true, "easeType", iTween.EaseType.linear, "time" , 0.5f) );
 }
 else
 {
 	iTween.MoveTo( GameObject.Find("backbtn"), iTween.Hash( "y", -3.85,  "islocal", true, "easeType", iTween.EaseType.linear, "time" , 0.5f) );
 }
 
 GameManager.Instance.dropdown++;
 
}



/// <summary>
/// Shows the map camera on even counts of MapChange and hides it on odd ones, then advances the
/// count.
/// </summary>
private void mapchange()
 {
        
      if(GameManager.Instance.MapChange %2 == 0)
      {
         Mapcamera.SetActive(true);
       
      }else
      {
          Mapcamera.SetActive(false);
      }
   GameManager.Instance.MapChange++;
 }
 
 
 /// <summary>
 /// Reloads the current scene; NextBtn names it as the loading bar's completion message.
 /// </summary>
 private void loadlevel()
 {
   Application.LoadLevel(Application.loadedLevel);
 }
 
 /// <summary>
 /// GameObject.Find returns only active objects, so each Level object must still be active when
 /// this runs.
 /// </summary>
 private void enablelevel()
 {
   for (int i = 1; i <= 6; i++)
   {
     
     if( i!= GameManager.Instance.currentLevel)
     {
       
       GameObject.Find("Level"+i).SetActive(false);
     }
   }
 }
 
 
 
 /// <summary>
 /// With under 100 money, the out-of-fuel panel gives way to the buy-money panel. Otherwise 100
 /// money buys a refill to 250, and resetting enoughbool lets running dry again reopen the Outfuel
 /// panel. The environment is resumed in both cases.
 /// </summary>
 private void buy100coins()
 {
    resumeEnvironment();
   if(PlayerPrefs.GetInt("money") <100)
     {
          iTween.MoveTo( Outfuel, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
         iTween.MoveTo( buymoney, iTween.Hash( "x", 0, "time" , 0.5f,"islocal", true) );
         iTween.MoveTo( purchasemoney, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
     }
   else
   {
    iTween.MoveTo( Outfuel, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
    iTween.MoveTo( buymoney, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
    iTween.MoveTo( purchasemoney, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
    PlayerPrefs.SetFloat("Fuelvalue",250);
    enoughbool = true;
    
    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 100);
    resumeEnvironment();
   }
 }
 
 /// <summary>
 /// Declines a refill: it closes all three panels and resumes, then ends the game after 2 scaled
 /// seconds.
 /// </summary>
 IEnumerator skip()
 {
    resumeEnvironment();
    iTween.MoveTo( Outfuel, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
    iTween.MoveTo( buymoney, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
    iTween.MoveTo( purchasemoney, iTween.Hash( "x", 10, "time" , 0.5f,"islocal", true) );
    yield return new WaitForSeconds(2.0f);

   gameOver();
 }
 
 
 /// <summary>
 /// Refills to 250 at no cost, closes the panels, calls GSSdk sequence 0 and restarts the clock.
 /// </summary>
 private void buyforfree()
 {
  enoughbool = true;
  PlayerPrefs.SetFloat("Fuelvalue",250);
  iTween.MoveTo( Outfuel, iTween.Hash( "time" , 0.5f,  "x", 10, "islocal", true) );
  iTween.MoveTo( buymoney, iTween.Hash( "time" , 0.5f,  "x", 10, "islocal", true ));
  iTween.MoveTo( purchasemoney, iTween.Hash( "time" , 0.5f, "x", 10,  "islocal", true ) );
  GSSdk.Instance.ShowSequence(0);
  GameManager.Instance.startTimer = true;
  resumeEnvironment();
 }
 
 /// <summary>
 /// Swaps the out-of-fuel panel for the purchase panel at x 0 and restarts the clock.
 /// </summary>
 private void buydialog()
 {
    resumeEnvironment();
    
  GameManager.Instance.startTimer = true;
    
  iTween.MoveTo( Outfuel, iTween.Hash( "time" , 0.5f,  "x", 10, "islocal", true ) );
  iTween.MoveTo( buymoney, iTween.Hash( "time" , 0.5f,  "x", 10, "islocal", true ) );
  iTween.MoveTo( purchasemoney, iTween.Hash( "time" , 0.5f,  "x", 0, "islocal", true ) );
 }
    /// <summary>
    /// Static, so the step count is shared by all instances and survives scene reloads.
    /// </summary>
    private static int steps=1;
   /// <summary>
   /// After 2 seconds, runs one seatbelt check for step 1 or 2 and advances the step; once steps
   /// exceeds numoflevel it returns to 1.
   /// </summary>
   IEnumerator checkgameover(int numoflevel)
    {
            
            yield return new WaitForSeconds(2.0f);
          if(steps <= numoflevel)    
    
          {
          switch (steps)
                {
                  
                    case 1:
                     StartCoroutine(seatbelcheck());
                     steps++;
                   break;
                   
                   case 2: 
                   
                      StartCoroutine(seatbelcheck());
                      steps++;
                   
                   break;
                 }
              }
      else
      {
          steps=1;
      }
  }
  
  /// <summary>
  /// Cleared while a seatbelt penalty is in progress, and set again by gameoverconditionseatbelt 7
  /// seconds later.
  /// </summary>
  public bool checkonce=true;
  
 /// <summary>
 /// Applies outside level one only, while isAccelUp is set. With the belt on, it clears
 /// gameovercondtion. Without it, after 1 scaled second the first coroutine to find checkonce set
 /// claims it and starts the penalty; ones from other frames find it cleared and stop.
 /// </summary>
 IEnumerator seatbelcheck()
 {
    

    if(GameManager.Instance.isAccelUp && GameManager.Instance.currentLevel != 1)
    {   
    Debug.Log("Inside the function check game value*******************" + GameManager.Instance.gameovercondtion);
    
    Debug.Log("seatbelt check" + isseatbealtouch);
    
    
        if(isseatbealtouch)
        {
           GameManager.Instance.gameovercondtion = false; 
        }
        
        else
        {   
            
            
            yield return new WaitForSeconds(1.0f);
            
                if(checkonce){
                        
            
            checkonce = false;
            StartCoroutine(gameoverconditionseatbelt());
            
            }
            
        }
       
   }
    
 }
 
 /// <summary>
 /// Belt on: the flag stops seatbelcheck penalties, the pulsing button is hidden, and
 /// Seatbeltcheckrun unlocks driving on level one.
 /// </summary>
 private void Seatbelt()
 {   
     isseatbealtouch = true;    
     GameObject.Find("Seatbeltbtn").SetActive(false);  
     GameManager.Instance.Seatbeltcheckrun=true; 
     
     
     
 }
 
 /// <summary>
 /// leftcheck and rightcheck keep the two flags mutually exclusive.
 /// </summary>
 private void leftcheck()
  {
      GameManager.Instance.Leftcheck=true;
      GameManager.Instance.Rightcheck=false;
  }
  
  private void rightcheck()
  {
       GameManager.Instance.Rightcheck=true;
      GameManager.Instance.Leftcheck=false;
  }
  
  
  /// <summary>
  /// Each popup step shows one popup and hides the other two.
  /// </summary>
  private void showdialog2()
  {
    pop2.SetActive(true);
    pop3.SetActive(false);
    pop1.SetActive(false);
    
  }
   
  private void showdialog3()
  {
    pop3.SetActive(true);
    pop2.SetActive(false);
    pop1.SetActive(false);
  }
  /// <summary>
  /// Ends the level-one tutorial. It hides the popups, lifts the freeze from Start, restarts the
  /// clock, and shows the controls, tutorial overlay and red spot that showDialog hides.
  /// </summary>
  private void finishAlldialog()
  {
    pop3.SetActive(false);
    pop2.SetActive(false);
    pop1.SetActive(false);
   
    resumeEnvironment();
    GameManager.Instance.startTimer=true;
    GameManager.Instance.pauseStatus = false;
    controlls.SetActive(true);
    GameManager.Instance.tutroilstart.SetActive(true);
    GameManager.Instance.redspot.SetActive(true);
    
  }
  
  /// <summary>
  /// After 1 second, shows only the seatbelt warning and raises a penalty for Update to apply. It
  /// then waits 6 more seconds before re-arming checkonce, so a missing belt costs at most one
  /// penalty in that span.
  /// </summary>
  IEnumerator gameoverconditionseatbelt()
  {
    yield return new WaitForSeconds(1.0f);
    

    GameManager.Instance.Death.SetActive(false);
    GameManager.Instance.WrongLane.SetActive(false);
    GameManager.Instance.TurnWithout.SetActive(false);
    GameManager.Instance.SpeedExceded.SetActive(false);
    GameManager.Instance.noseatbelt.SetActive(true); 
    GameManager.Instance.gameovercondtion = true;
    yield return new WaitForSeconds(6.0f);
    checkonce = true;
  }
  
  /// <summary>
  /// Levels 1 and 2 keep the scene's spawn and start positions. Level 3 sets a fixed local x.
  /// Levels 4 to 6 set a fixed local z and copy the spawn points' x onto the start point, so both
  /// share it.
  /// </summary>
  private void postion()
  {
    if(GameManager.Instance.currentLevel == 1)
    {
        
    }
    
    else
    {
    
         if(GameManager.Instance.currentLevel == 2)
        {
            
        }
        else if(GameManager.Instance.currentLevel == 3)
        {
            GameObject.Find("_SpawnPoints").transform.localPosition = new Vector3(-2269.36f,GameObject.Find("_SpawnPoints").transform.localPosition.y,GameObject.Find("_SpawnPoints").transform.localPosition.z);
            GameObject.Find("_StartPoint").transform.localPosition = new Vector3(-2269.36f,GameObject.Find("_StartPoint").transform.localPosition.y,GameObject.Find("_StartPoint").transform.localPosition.z);
        }
        
        else if(GameManager.Instance.currentLevel == 4)
        {
            GameObject.Find("_SpawnPoints").transform.localPosition = new Vector3(GameObject.Find("_SpawnPoints").transform.localPosition.x,GameObject.Find("_SpawnPoints").transform.localPosition.y,2461.455f);
            GameObject.Find("_StartPoint").transform.localPosition = new Vector3(GameObject.Find("_SpawnPoints").transform.localPosition.x,GameObject.Find("_StartPoint").transform.localPosition.y,2461.455f);
        }
        
        else if(GameManager.Instance.currentLevel == 5)
        {
            
            GameObject.Find("_SpawnPoints").transform.localPosition = new Vector3(GameObject.Find("_SpawnPoints").transform.localPosition.x,GameObject.Find("_SpawnPoints").transform.localPosition.y,2461.455f);
            GameObject.Find("_StartPoint").transform.localPosition = new Vector3(GameObject.Find("_SpawnPoints").transform.localPosition.x,GameObject.Find("_StartPoint").transform.localPosition.y,2461.455f);
        }
        
        else if(GameManager.Instance.currentLevel == 6)
        {   
            GameObject.Find("_SpawnPoints").transform.localPosition = new Vector3(GameObject.Find("_SpawnPoints").transform.localPosition.x,GameObject.Find("_SpawnPoints").transform.localPosition.y,2461.455f);
            GameObject.Find("_StartPoint").transform.localPosition = new Vector3(GameObject.Find("_SpawnPoints").transform.localPosition.x,GameObject.Find("_StartPoint").transform.localPosition.y,2461.455f);
        }
    }
  }
  
}
