/*
 * Drives the car selection screen. Three cars are shown one at a time, with taxicount (1 to 3) as
 * the current index, and nexttaxi and backlevel swap the active car, spec panel and price panel.
 * Cars 2 and 3 cost 500 and 700 coins and stay unlocked through the SECONDCAR and THIRDCAR saved
 * strings, while tyre textures 3 and 4 cost 100 each. ChangeTex adds the current car's Tyre
 * children to a list and paints them with the texture stored on GameManager. Racebtn records the
 * car and loads scene 2. Any coin shortfall raises the camera depth and slides in the buy-money
 * panel.
 */
using System;
using UnityEngine;
using System.Collections;

    public class SelectCar : MonoBehaviour
    {
        //taxi
        public Texture[] TexArray;

        /// <summary>
        /// ChangeTex retextures every entry. Each populateTyreArray call appends to it.
        /// </summary>
        ArrayList tyres;

        /// <summary>
        /// Current car, 1 to 3. nexttaxi and backlevel clamp it to that range.
        /// </summary>
        int taxicount = 1;

        public GameObject taxi1;
        public GameObject taxi2;
        public GameObject taxi3;

        public GameObject forwarbtn;
        public GameObject backbtn;
        public GameObject Tyres;
        public GameObject Rac2btnBtn;
        public GameObject ScforwardBtn;

        public GameObject specs1;
        public GameObject specs2;
        public GameObject specs3;
        public GameObject forwardback;

        public GameObject buymoney;
        public GameObject Camera;
        /// <summary>
        /// Shown together with a price panel while the current car is locked, and hidden once that
        /// car is bought.
        /// </summary>
        public GameObject back;
    	/// <summary>
    	/// Price panels for car 2 (500 coins) and car 3 (700 coins).
    	/// </summary>
    	public GameObject fivehunder;
        public GameObject sevenHundere;
    	
        public GameObject buyfree;
    
    	public GameObject coins1;
    	public GameObject coins2;
    
    	BuyCoins coins;
        // Use this for initialization
        void Start()
        {

            tyres = new ArrayList();
            // taxicount is always 1 when Start runs, so only the first branch is taken here.
            if (taxicount == 1)
            {
                populateTyreArray(taxi1);
            }
            else if (taxicount == 2)
            {

                populateTyreArray(taxi2);
            }
            else if (taxicount == 3)
            {

                populateTyreArray(taxi3);
            }
        	coins = new BuyCoins ();
            Rac2btnBtn.SetActive(false);
        	fivehunder.SetActive(false);
            sevenHundere.SetActive(false);
        	back.SetActive(false);
    if (!PlayerPrefsX.GetBool("ctss_unlock_remove_ads"))
    {
        GSSdk.Instance.ShowSequence(2);
    }

    GSSdk.Instance.LogScreen("SelectionCarScreen");
        }

        /// <summary>
        /// Applies tyre texture num, from 1 to 4. TexArray is indexed with Texturenum - 1, so it
        /// needs at least four entries.
        /// </summary>
        public void ChangeTex(int num)
        {

            if (taxicount == 1)
            {
                populateTyreArray(taxi1);
            }
            else if (taxicount == 2)
            {

                populateTyreArray(taxi2);
            }
            else if (taxicount == 3)
            {

                populateTyreArray(taxi3);

            }
        	
        	
        	// Textures 3 and 4 deduct 100 coins when the player has at least 100 (250 becomes 150)
        	// and hide that texture's coin tag. With less money, the buy-money panel slides to x 0
        	// and Texturenum is left unchanged.
        	if (num == 3 && PlayerPrefs.GetInt ("money") < 100) {
				Camera.GetComponent<Camera> ().depth = 2;
				iTween.MoveTo (buymoney, iTween.Hash ("x", 0, "easeType", iTween.EaseType.linear));
			}else if (num == 3 && PlayerPrefs.GetInt ("money") >= 100) {
				PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")-100);
				GameManager.Instance.Texturenum = num;
				coins1.SetActive(false);
			}else if(num == 4 && PlayerPrefs.GetInt("money") < 100){
				Camera.GetComponent<Camera>().depth = 2;
				iTween.MoveTo(buymoney,iTween.Hash("x",0,"easeType",iTween.EaseType.linear));
			}else if(num == 4 && PlayerPrefs.GetInt("money") >= 100){
				PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")-100);
				 GameManager.Instance.Texturenum = num;
				coins2.SetActive(false);
			}
        	
				if (num == 1 || num == 2) {
						GameManager.Instance.Texturenum = num;
				}
        	
       
                // The texture is read from GameManager rather than from num, so a refused purchase
                // repaints the tyres with the last accepted texture.
                for (int i = 0; i < tyres.Count; i++)
                {

                    GameObject gameObj = (GameObject)tyres[i];
                    // Writes material slot 1 of each tyre.
                    gameObj.renderer.materials[1].mainTexture = TexArray[GameManager.Instance.Texturenum - 1];


                }
          
        }


        // Update is called once per frame
        void Update()
        {
				// Reads saved money every frame, so a purchase shows in the coin counter at once.
				GameObject.Find ("Money").GetComponent<tk2dTextMesh> ().text = "" + PlayerPrefs.GetInt ("money");
        }

        /// <summary>
        /// Adds only direct children whose name is exactly Tyre; deeper descendants are not
        /// searched.
        /// </summary>
        public void populateTyreArray(GameObject parent)
        {

            for (int i = 0; i < parent.transform.childCount; i++)
            {

                Debug.Log("Child Name =" + parent.transform.GetChild(i).name);
                if (parent.transform.GetChild(i).name == "Tyre")
                {

                    tyres.Add(parent.transform.GetChild(i).gameObject);
                }
            }

            Debug.Log("Tyre Array Count" + tyres.Count);
        }

        /// <summary>
        /// Moves to the next car. For car 2 or 3 it shows the price panel if that car is not owned,
        /// and the forward button if it is.
        /// </summary>
        void nexttaxi()
        {

            taxicount++;
            // At 3 the count stays 3, and the car-3 setup simply runs again.
            if (taxicount > 3)
            {
                taxicount = 3;
            }

            if (taxicount == 2)
            {

                taxi1.SetActive(false);
                taxi2.SetActive(true);
                taxi3.SetActive(false);
                // Leaving car 1 shows the back arrow; backlevel hides it again on car 1.
                backbtn.SetActive(true);

                specs2.SetActive(true);
                specs1.SetActive(false);
                specs3.SetActive(false);

      
				// Only the exact text "True", written by buytaxi2, counts as owned.
				if (PlayerPrefs.GetString ("SECONDCAR").Equals ("True")) {
					back.SetActive(false);
					fivehunder.SetActive(false);
					ScforwardBtn.SetActive (true);
				}else{
					back.SetActive(true);
					fivehunder.SetActive(true);
                    sevenHundere.SetActive(false);
					ScforwardBtn.SetActive (false);
				}
            }
            if (taxicount == 3)
            {

                taxi1.SetActive(false);
                taxi2.SetActive(false);
                taxi3.SetActive(true);
                // On the last car the forward arrow is hidden; backlevel shows it again on car 2.
                forwarbtn.SetActive(false);

                specs2.SetActive(false);
                specs1.SetActive(false);
                specs3.SetActive(true);

      if (PlayerPrefs.GetString("THIRDCAR").Equals("True"))
      {
          back.SetActive(false);
          sevenHundere.SetActive(false);
                    ScforwardBtn.SetActive (true);
            }else{
                    back.SetActive(true);
                    sevenHundere.SetActive(true);
                    fivehunder.SetActive(false); 
                    ScforwardBtn.SetActive (false);
            }




            }
        }

        /// <summary>
        /// Mirrors nexttaxi in the downward direction, clamped at 1. Car 1 needs no purchase, so
        /// its price panels are hidden and the forward button is shown.
        /// </summary>
        void backlevel()
        {

            taxicount--;
            if (taxicount < 1)
            {
                taxicount = 1;
            }

            if (taxicount == 1)
            {
                taxi1.SetActive(true);
                taxi2.SetActive(false);
                taxi3.SetActive(false);
                backbtn.SetActive(false);

                specs2.SetActive(false);
                specs1.SetActive(true);
                specs3.SetActive(false);

      
      	ScforwardBtn.SetActive (true);
      
      fivehunder.SetActive(false);
      sevenHundere.SetActive(false);
      back.SetActive(false);
            }

            if (taxicount == 2)
            {

                taxi1.SetActive(false);
                taxi2.SetActive(true);
                taxi3.SetActive(false);
                forwarbtn.SetActive(true);

                specs2.SetActive(true);
                specs1.SetActive(false);
                specs3.SetActive(false);

			if (PlayerPrefs.GetString ("SECONDCAR").Equals ("True")) {
    			back.SetActive(false);
				fivehunder.SetActive(false);
                sevenHundere.SetActive(false);
				ScforwardBtn.SetActive (true);
			}else{
				back.SetActive(true);
				fivehunder.SetActive(true);
                sevenHundere.SetActive(false);
				ScforwardBtn.SetActive (false);
			}
            }

            if (taxicount == 3)
            {

                taxi1.SetActive(false);
                taxi2.SetActive(false);
                taxi3.SetActive(true);

                specs2.SetActive(false);
                specs1.SetActive(false);
                specs3.SetActive(true);

			if (PlayerPrefs.GetString ("THIRDCAR").Equals ("True")) {
				back.SetActive(false);
    			sevenHundere.SetActive(false);
				fivehunder.SetActive(false);
				ScforwardBtn.SetActive (true);
			}else{
				back.SetActive(true);
                sevenHundere.SetActive(true);
				fivehunder.SetActive(false);
				ScforwardBtn.SetActive (false);
			}
            }
        }

        /// <summary>
        /// Switches from choosing a car to choosing tyres: hides the arrows and forward button,
        /// slides the tyre panel to y 0.86 and reveals the race button.
        /// </summary>
        void forward()
        {
			forwardback.SetActive (false);
			ScforwardBtn.SetActive (false);
				iTween.MoveTo (Tyres, iTween.Hash ("y", 0.86, "easeType", iTween.EaseType.linear));

                Rac2btnBtn.SetActive(true);

        }

        /// <summary>
        /// Copies the current car number to GameManager for the race scene, then loads scene 2.
        /// </summary>
        void Racebtn()
        {
            if (taxicount == 1)
            {
                GameManager.Instance.taximodel = 1;
            }
            else if (taxicount == 2)
            {
                GameManager.Instance.taximodel = 2;
            }
            else if (taxicount == 3)
            {
                GameManager.Instance.taximodel = 3;
            }


            Application.LoadLevel(2);
        }

        /// <summary>
        /// Closes the buy-money prompt by setting the camera depth back to 0 and moving the panel
        /// to x 15 in 0.1 seconds.
        /// </summary>
        void skip()
        {
            Camera.GetComponent<Camera>().depth = 0;
            iTween.MoveTo(buymoney, iTween.Hash("x", 15, "easeType", iTween.EaseType.linear,"time",0.1f));
        }
     /// <summary>
     /// Sets texture 2 through ChangeTex and hides its offer, then plays an ad sequence unless ads
     /// are removed.
     /// </summary>
     void buyad()
     {
            ChangeTex(2);
         buyfree.SetActive(false);
   if (!PlayerPrefsX.GetBool("ctss_unlock_remove_ads"))
    {
        GSSdk.Instance.ShowSequence(0);
    }
     }
        void backbtn1()
        {
            Application.LoadLevel(0);
        }

			/// <summary>
			/// Requires at least 500 coins. With 620, the balance becomes 120, SECONDCAR is saved
			/// as "True" and the price panel gives way to the forward button. With less, the
			/// buy-money panel opens and nothing is spent.
			/// </summary>
			void buytaxi2(){
		if (PlayerPrefs.GetInt ("money") < 500) {
				Camera.GetComponent<Camera> ().depth = 2;
				iTween.MoveTo (buymoney, iTween.Hash ("x", 0, "easeType", iTween.EaseType.linear));
		} else {
				PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 500);
				PlayerPrefs.SetString ("SECONDCAR", "True");
				back.SetActive(false);
				fivehunder.SetActive(false);	
				ScforwardBtn.SetActive (true);
		}
			}

			/// <summary>
			/// Same as buytaxi2 with a price of 700 and the THIRDCAR key. For example, 700 coins
			/// leaves 0 and unlocks the car.
			/// </summary>
			void buytaxi3(){
    
		        if (PlayerPrefs.GetInt ("money") < 700) {
				Camera.GetComponent<Camera> ().depth = 2;
				        iTween.MoveTo (buymoney, iTween.Hash ("x", 0, "easeType", iTween.EaseType.linear));
		        } else {
                PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 700);
				        PlayerPrefs.SetString ("THIRDCAR", "True");
				        back.SetActive(false);
                        sevenHundere.SetActive(false);
				        ScforwardBtn.SetActive (true);
		}
			}

			 void OnApplicationPause(bool pauseStatus)
    {
        // Logs only on pause, not on resume.
        if (!pauseStatus) return;
        Debug.Log("Game is exit from Selection  scene****************************************************************");
        GSSdk.Instance.LogEvent("ExitGame", "CarSelection", "Game is Exit", 0);
    }
    }
