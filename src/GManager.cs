using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class GManager : MonoBehaviour {

	 public  static  GManager gm = null; // this instance
	 public  GameObject levels; // all levels parent object
	 public  GameObject poistions; //all position of cars in all level
	 public  GameObject levelfailpanel; //level failed panel
     public  GameObject levelcomplete;          // level complete panel
     public  GameObject levelpause;         //level pause panel
	 public  GameObject settingpanel;               //sttings panel
	 public  GameObject hud ; //in game panel
 	 public  GameObject poprates; //rates popup panel
	 public  GameObject buy_car_panel;//this is buy car panel before completed 20 level
	 public  GameObject loading; 
	 public  GameObject[] players ; // all 4 cares in arraym

	 public  GameObject[] plyrbodies;//share some material from first car

	 public  GameObject[] extrabody; //shard some material from third body
	 
	 public  bool istouch ; // touch on right buttons for camera movement

	 
	 public  GameObject steeringsize ; // dynamic size of steering

	 public  GameObject maincamera  ; // this camera

	 public  GameObject gearhandle   ;// gear storage on canvas

	 public  GameObject nbar ;

     public int gamecoins;// coins

     public Text gamecoinstext ;

     

	 
	 
	 public  static  bool iscomp ; // is level completed ?
	 
	 public  static  bool iscarbuy ; // is car bought ?

     public Dropdown control_down; // control dropdown

     public Texture[] car7texture; // car7 texture

	public static int cuurent_car_color ; //Current car color
	public static  int cuurent_car_handle ;  // Current car handle
	 
	 public  Sprite dimage;	   // Control*
	 
	 public  Sprite    rimage;  // Control*

     public Scrollbar gearscrollbar;//int mode

	 public int valuesleft ;
  
 
 
	 public  GameObject camerascript; // Camera script

     public  AudioSource panel_voice;   // panel sound

     public  GameObject tutorialPanel;  // Level one tutorial panel object

    public  GameObject pausebtn; // pause button when tutorial is showing disable this button
       public  GameObject settingbtn ;  // setting button when tutorial os showing then disable this button

	 
    public static int FCounter; //failed counter

     void Awake(){

   

        // Raises the orbit camera's lowest vertical angle to 35 for normal driving;
        // istouchonbutton lowers it to 20 while the camera buttons are held.
        camerascript.GetComponent<OrbitCamera>().yMinLimit = 35f;

     

        // MainMenu.currentcar indexes players, plyrbodies and the colour branches alike, so all of
        // these arrays must list the cars in the same order.
        players[MainMenu.currentcar].SetActive(true); //current car assign on all levels

        // MainMenu.currentlevel is 1-based, so level N uses child N-1 of the positions parent and
        // of the levels parent; the children must stay in the same order as the levels.
        players[MainMenu.currentcar].transform.position = poistions.transform.GetChild(MainMenu.currentlevel-1).transform.position;

        players[MainMenu.currentcar].transform.rotation = poistions.transform.GetChild(MainMenu.currentlevel-1).transform.rotation;  // assing current car position


		levels.transform.GetChild(MainMenu.currentlevel-1).gameObject.SetActive(true); // assign current level on screen
    


        iscarbuy = false;



        // Stops the phone screen from dimming during a level; Start sets it again.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
       

		 
        // Each control mode sets both steering flags, as Control_dropdown does, so a flag left on
        // from an earlier level is cleared here.
        if (MainMenu.currentcontrol == 0) { // current control mode


            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = false;
           
			 
            // Setting the dropdown value may raise its change event, which runs Control_dropdown
            // with the same value.
            control_down.value =0;


        } else if (MainMenu.currentcontrol == 1) {


            RCC_Settings.instance.useSteeringWheelForSteering = true;
            RCC_Settings.instance.useAccelerometerForSteering = false;
			control_down.value =1;
        } else if (MainMenu.currentcontrol == 2) {

            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = true;
			control_down.value =2;

        }

        // Handle values 0, 1 and 2 scale the steering wheel to 1, 1.2 and 1.5; any other value
        // keeps the last scale and also leaves cuurent_car_handle unchanged.
        if (MainMenu.currenthandle == 0) {  //current steering handler

            cuurent_car_handle = MainMenu.currenthandle;

            steeringsize.transform.localScale = new Vector3(1f, 1f, 1f);
        } else if (MainMenu.currenthandle == 1) {
            cuurent_car_handle = MainMenu.currenthandle;


            steeringsize.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);


        } else if (MainMenu.currenthandle == 2) {
            cuurent_car_handle = MainMenu.currenthandle;


            steeringsize.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

    





        // Car 0 hides child 5 and every other car hides child 4, so each car prefab must keep its
        // two wheel sets at these child indexes.
        if (MainMenu.currentcar == 0) {

            players[MainMenu.currentcar].transform.GetChild(5).gameObject.SetActive(false);  // sport car (fiware rims)  assign wheels according to car

        }

        else {

            players[MainMenu.currentcar].transform.GetChild(4).gameObject.SetActive(false); // sport car (no rims)  assign wheels according to car

        }





    



        

    }

	void Start () {

        // The tutorial opens 0.1 seconds after Start rather than at once.
        if (MainMenu.currentlevel == 1)
        {
            Invoke("tutorialdelay", 0.1f); //Level one tutorial screen is lounced
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;// never sleep

        // gm is set here in Start and not in Awake, so other scripts must not read GManager.gm
        // during their own Awake.
        gm = this; 
        


        // Sound is switched with the global listener volume; panel_sound tests for exactly 1, so
        // any volume between 0 and 1 would silence the panel sound.
        if (!MainMenu.issound)
        {    // Silent mode
            AudioListener.volume = 0;
         
               }
        else
        {
            AudioListener.volume = 1;

        }

       
        AdsManager.Instance.HideBanner_native();
        AdsManager.Instance.HideBanner();
		
	

    }


    void tutorialdelay()//Level one tutorial screen
    {

        tutorialPanel.SetActive(true);
        hud.SetActive(false);
       pausebtn.SetActive(false);
        settingbtn.SetActive(false);
    }

   public void CloseTutorial()//Close tutorial screen
    {

        // Time.timeScale is reset to 1 here although tutorialdelay does not change it.
        Time.timeScale = 1;
        tutorialPanel.SetActive(false);
        hud.SetActive(true);
        pausebtn.SetActive(true);
        settingbtn.SetActive(true);
    }




	// Update is called once per frame
    void Update()
    {





        // Runs every frame, so the colour picked through color() is applied again each frame; a
        // value outside 1 to 4 leaves the body as it is.
        if (cuurent_car_color == 1)
        {    // orignal color all cars

            if (MainMenu.currentcar == 1)
            {// color assign method

                // Renderer.materials hands back per-object material copies, so this repaints only
                // this car's body and not other objects using the same material.
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.white;
            }
            else if (MainMenu.currentcar == 2)
            {
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[4].color = Color.white;
              }
            else if (MainMenu.currentcar == 3)
            {    // 3 car5 body shares to seven others color


                // Car 3 paints its own body plus the eight extrabody parts; parts 6 and 7 use
                // material slot 4 and the others use slot 0, so those renderers need at least that
                // many materials.
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                extrabody[0].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                extrabody[1].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                extrabody[2].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                extrabody[3].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                extrabody[4].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                extrabody[5].GetComponent<MeshRenderer>().materials[0].color = Color.white;
                extrabody[6].GetComponent<MeshRenderer>().materials[4].color = Color.white;
                extrabody[7].GetComponent<MeshRenderer>().materials[4].color = Color.white;
               
            }
            else if (MainMenu.currentcar == 0)
            {    // Non native material mean that separate material on car 7 where one texture assign on car 7 orignial body 

                print("checkings");
                // Car 0 changes its main texture instead of its colour; colours 1 to 4 take
                // car7texture entries 0 to 3, so that array needs four textures.
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].mainTexture = car7texture[0];
                //no extra material seven car this is separate material on car 7 for one original texture
               }


        } 
        else if (cuurent_car_color == 2)
        {     // Red material  all cars


             if (MainMenu.currentcar == 1)
            {   //Red material assigned on all cars material
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.red;
            }
            else if (MainMenu.currentcar == 2)
            {
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[4].color = Color.red;
                // same method as car 1
            }
            else if (MainMenu.currentcar == 3)
            {

                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                extrabody[0].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                extrabody[1].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                extrabody[2].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                extrabody[3].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                extrabody[4].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                extrabody[5].GetComponent<MeshRenderer>().materials[0].color = Color.red;
                extrabody[6].GetComponent<MeshRenderer>().materials[4].color = Color.red;
                extrabody[7].GetComponent<MeshRenderer>().materials[4].color = Color.red;
            }
            else if (MainMenu.currentcar == 0)
            {     // Seven car mixed separtly

               plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].mainTexture = car7texture[1];
            }

        }
        else if (cuurent_car_color == 3)
        {     // Back color mixed with all cars

            if (MainMenu.currentcar == 1)
            {     // Black text assigned on all cars

                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.black;
            }
            else if (MainMenu.currentcar == 2)
            {
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[4].color = Color.black;
                // same as car1
            }
            else if (MainMenu.currentcar == 3)
            {

                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                extrabody[0].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                extrabody[1].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                extrabody[2].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                extrabody[3].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                extrabody[4].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                extrabody[5].GetComponent<MeshRenderer>().materials[0].color = Color.black;
                extrabody[6].GetComponent<MeshRenderer>().materials[4].color = Color.black;
                extrabody[7].GetComponent<MeshRenderer>().materials[4].color = Color.black;
            }
            else if (MainMenu.currentcar == 0)
            {
            
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].mainTexture = car7texture[2]; // distinct material texture on car 7
            }
        }
        else if (cuurent_car_color == 4)
        {     // Blue color  mixed with all cars

            // Only car 1 ever reaches this branch, because cars 0, 2 and 3 are excluded and each
            // has its own branch below.
            if (MainMenu.currentcar != 0 && MainMenu.currentcar != 2 && MainMenu.currentcar != 3)
            {   // same as other before

                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
            }
            else if (MainMenu.currentcar == 2)
            {
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[4].color = Color.blue;
            }
            else if (MainMenu.currentcar == 3)
            {

                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
                extrabody[0].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
   extrabody[1].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
   extrabody[2].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
   extrabody[3].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
   extrabody[4].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
   extrabody[5].GetComponent<MeshRenderer>().materials[0].color = Color.blue;
   extrabody[6].GetComponent<MeshRenderer>().materials[4].color = Color.blue;
                extrabody[7].GetComponent<MeshRenderer>().materials[4].color = Color.blue;


            }
            else if (MainMenu.currentcar == 0)
            {    // separteely cars material which is different ffrom other cars

                plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials[0].mainTexture = car7texture[3];
            }

        }




        // Writes the handle back to MainMenu.currenthandle every frame, so a choice made through
        // steering() carries over to the next level's Awake.
        if (cuurent_car_handle == 0)
        {   //current handle mode

            MainMenu.currenthandle = cuurent_car_handle;

            steeringsize.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (cuurent_car_handle == 1)
        {
            MainMenu.currenthandle = cuurent_car_handle;


            steeringsize.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);


        }
        else if (cuurent_car_handle == 2)
        {
            MainMenu.currenthandle = cuurent_car_handle;


            steeringsize.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);



        }




    }





    

    public  void istouchonbutton() { //Speical driving camera method on move

			istouch = true;



            

			// Lowering yMinLimit from 35 to 20 lets the camera go lower while a camera button is
			// held; istouchonbuttonot restores 35.
			camerascript.GetComponent<OrbitCamera>().yMinLimit = 20f;


		}

    public  void istouchonbuttonot() {

		
		istouch = false;
		camerascript.GetComponent<OrbitCamera>().yMinLimit = 35f;
		

	}


    /// <summary>
    /// Every UI button calls this with its own name string, and a name that matches no branch does
    /// nothing.
    /// </summary>
    public void buttons(string nam) // all buttons methods
    {  

		if (nam == "pause") {


		


            panel_sound();

			levelpause.SetActive(true);

            // pause_ads sets the timeScale to 0 a quarter of a second later, so the game keeps
            // running until then and the panel sound can start first.
            Invoke("pause_ads", 0.25f);

		}
        else if (nam == "resume") {  // resume the game
            CancelInvoke("pause_ads");
            Time.timeScale = 1f;



			levelpause.SetActive(false);


            AdsManager.Instance.HideBanner_native();
            AdsManager.Instance.HideBanner();

        } else if (nam == "retry") {   // retry the game
			
			Time.timeScale = 1f;

            
			

			
			// Reloads scene index 3, which is taken to be this level scene, so the build order
			// must keep it there.
			Application.LoadLevel(3);

		}



        else if (nam == "next")
        {

			Time.timeScale = 1f;
			
		

            // Shows the buy-car panel only at level 3, when meri is 0 and gamecoins is exactly
            // 2100; any other coin total goes on to scene 2.
            if (MainMenu.currentlevel == 3 && PlayerPrefs.GetInt("meri") == 0 && PlayerPrefs.GetInt("gamecoins") == 2100)  // if dont buy car and misit 20 levels .. to buy car
            {
                print("chal ja bhai");

                iscomp = false;


                buy_car_panel.SetActive(true);
                levelcomplete.SetActive(false);

                AdsManager.Instance.HideBanner_native();
                AdsManager.Instance.HideBanner();

            }
            else
            {
                Time.timeScale = 1f;


                iscomp = true;

                // iscomp is true only when scene 2 is loaded through Next or by(), which lets that
                // scene tell a completed level apart from going home.
                Application.LoadLevel(2);
                AdsManager.Instance.HideBanner_native();
                AdsManager.Instance.HideBanner();
            }
		}
        else if (nam == "home") {  // conform home
			
			CancelInvoke("pause_ads");
			Time.timeScale = 1f;
			
			iscomp = false;
			
			
			
			loading.SetActive(true);
			
			
			// Home shows the loading panel and loads scene 2 after 2.2 seconds of real game time,
			// while the interstitial and banners are requested at once.
			Invoke ("home_load", 2.2f);

            AdsManager.Instance.ShowBannerAtTopLeft();
            AdsManager.Instance.native_admob();
            AdsManager.Instance.ShowInterstitial();
		}





        else if (nam == "setting") {  //rates
			
			settingpanel.SetActive (true);

            AdsManager.Instance.ShowBannerAtTop();

		} else if (nam == "cross") {
			
			settingpanel.SetActive (false);

            AdsManager.Instance.HideBanner();

		}





        else if (nam == "rates") {   //rates
			
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cars.simulation.fun.drive");
			poprates.SetActive (false);
			level_comp ();
			// Rates and later both finish the level through level_comp and store the rates flag as
			// 1 or 0.
			PlayerPrefs.SetInt ("rates", 1);
		}  else if (nam == "later") {
			
			PlayerPrefs.SetInt ("rates", 0);
			poprates.SetActive (false);
			level_comp ();
		}






        else if (nam == "buy_car") {

			iscarbuy = true;
			iscomp = false;
			
			PlayerPrefs.SetInt ("meri", 1);

			// Buying a car loads the scene just before the current one in the build order and sets
			// meri to 1, so the buy-car check at level 3 no longer passes.
			Application.LoadLevel(Application.loadedLevel - 1);
            AdsManager.Instance.HideBanner_native();


		}



	}
	
	public  void home_load() { // home
		
		Application.LoadLevel(2);
	}


	public  void camer_rotation (){
		maincamera.GetComponent<OrbitCamera> ().autoRotateOn = false;
	}

	
	public  void  level_comp(){
	
		// When MainMenu.dummychecking is true, no progress or coins are saved and only the camera
		// ending runs.
		if (!MainMenu.dummychecking) {
			// Coins are given only while the complete panel is still hidden, but that panel only
			// opens about 5.8 seconds later, so every call before then adds coins again.
			if(!levelcomplete.activeSelf){   
			

				// Saved progress only moves forward and stops at 20; a level below the saved one,
				// or above 20, does not change it.
				if(MainMenu.currentlevel >= PlayerPrefs.GetInt("levels") && MainMenu.currentlevel <= 20){  //checking level playable purpose

					PlayerPrefs.SetInt("levels",MainMenu.currentlevel);
				print(PlayerPrefs.GetInt("levels") + "completewala");
				}
				// Levels 1 to 3 give 700 coins and later levels give 300; for example 1400 saved
				// plus 700 after level 3 makes 2100.
				if(MainMenu.currentlevel < 4)
                {  //700 coins if less than 4th level:

                    gamecoins = PlayerPrefs.GetInt("gamecoins") + 700;

                    PlayerPrefs.SetInt("gamecoins", gamecoins);
                    
              
                }
                else
                {   // 300 coins above 4th level

                    gamecoins = PlayerPrefs.GetInt("gamecoins") + 300;                

                    PlayerPrefs.SetInt("gamecoins", gamecoins);
                    

                }
                // Start of the ending: level_comp2 after 0.5 s, autoband 0.2 s later, acb 5 s
                // later, then levelcomp3 0.1 s after that opens the panel.
                Invoke ("level_comp2",0.5f);
		}
 
		
		
		}
		else {
            Invoke("level_comp2", 0.5f);


        }
	}




	public  void level_fail(){
		
		
		// The panel being active stops a repeat fail from counting twice or playing the sound
		// again.
		if (!levelfailpanel.activeSelf) {

			panel_sound ();
			levelfailpanel.SetActive(true);


            // FCounter counts level 2 failures only; it is static, so it keeps counting across
            // retries until the app closes.
            if (MainMenu.currentlevel == 2) FCounter++;

            print(PlayerPrefs.GetInt("levels") + "failday");
			// Exactly the second failure on level 2 saves levtwo as 1; the exact equality test
			// means later failures do not save it again.
			if(MainMenu.currentlevel == 2 && FCounter == 2){  // second level  if failed twice then play first level again because second level so huge i changed mind

                PlayerPrefs.SetInt ("levtwo", 1);
            }

            Invoke("fail_ads", 0.8f);
        }
		
		
	}





    public void Control_dropdown()  // control dropdown
    {
        // As in Awake, each control mode sets both steering flags, so switching modes never
        // leaves two modes on together.
        if (control_down.value == 0)
        {
            MainMenu.currentcontrol = 0;


            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
        else if (control_down.value == 1)
        {
            MainMenu.currentcontrol = 1;
            RCC_Settings.instance.useSteeringWheelForSteering = true;
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
        else if (control_down.value == 2)
        {
            MainMenu.currentcontrol = 2;



            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = true;
        }
    }

 


    public void color(int color){  //car material changeable sceens mixed with all cars

        cuurent_car_color = color;
        print(cuurent_car_color);
	}

  

    public  void steering(int handle){  // car steering ui wheels changeable mixed with all cars

        cuurent_car_handle = handle;
	}

  

    public  void ratess(){ //rates popup

        poprates.SetActive(true);
	}


    public  void by()
    {   // confirm buy before 20 levels

        iscomp = true;
        buy_car_panel.SetActive(false);
        Application.LoadLevel(2);
        AdsManager.Instance.HideBanner_native();
    }
    public  void by_car()
    {  // buy car before 2o levels

        buy_car_panel.SetActive(true);
    }


    public  void level_comp2()
    {   // auto rotatioon

        camerascript.GetComponent<OrbitCamera>().autoRotateOn = true;
     
        Invoke("autoband", 0.2f);


    }
    public  void gear_value()
    {  // gear

        print(gearscrollbar.value);
        // The scrollbar acts as a two-state gear switch; any value other than 0 counts as drive
        // and is set to 0.
        if (gearscrollbar.value == 0)
        {
            gearscrollbar.value = 1;



            gearhandle.GetComponent<Image>().overrideSprite = rimage;  //reverse gear likely button and background color chanage
            gearhandle.GetComponent<Image>().color = Color.red;
     

        }
        else
        {
            gearscrollbar.value = 0;
            gearhandle.GetComponent<Image>().overrideSprite = dimage; // drive gear likely button and background color chanage
            gearhandle.GetComponent<Image>().color = Color.white;


        }
    }




	   public void autoband(){
  

        // Widening yMaxLimit to 55 allows a higher orbit angle for the auto-rotating level-end
        // camera.
        camerascript.GetComponent<OrbitCamera>().yMaxLimit = 55f;
        Invoke("acb",5);
	}

	public void levelcomp3 (){  // level complete panel

        panel_sound ();
        if (!levelcomplete.activeSelf) {
			
			
			levelcomplete.SetActive(true);


            Invoke("comp_ads", 0.8f);
		}

	}



	 public void acb(){

        Invoke("levelcomp3", 0.1f);
       
        // Auto-rotate is turned off at the same moment the complete panel is scheduled, which ends
        // the rotation that level_comp2 started.
        camerascript.GetComponent<OrbitCamera>().autoRotateOn = false;

	}



    public void panel_sound(){ // sound of every panel

        if (AudioListener.volume == 1){

			panel_voice.Play ();



		}


	}



    public void fail_ads()
    {
        AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
        AdsManager.Instance.ShowBannerAtTopLeft();
        AdsManager.Instance.native_admob();

    }



    public void pause_ads()
    {
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        AdsManager.Instance.ShowBannerAtTopLeft();
        AdsManager.Instance.native_admob();
        // The game is frozen only after the ads have been requested; later Invoke calls wait until
        // timeScale is 1 again.
        Time.timeScale = 0f;
    }








    public void comp_ads()
    {
        // Levels 5, 10, 15 and 20 use a separate ad call; every other level uses the standard
        // completion interstitial.
        if (MainMenu.currentlevel == 5 || MainMenu.currentlevel == 10 || MainMenu.currentlevel == 15 || MainMenu.currentlevel == 20)
        {

            AdsManager.Instance.panchdaspandrah();
            AdsManager.Instance.ShowBannerAtTopLeft();
            AdsManager.Instance.native_admob();
        }
        else
        {
            AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
            AdsManager.Instance.ShowBannerAtTopLeft();
            AdsManager.Instance.native_admob();
        }
    }

	
}
