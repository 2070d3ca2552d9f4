/*
 * Acts as the finish-line trigger for racers named "1" to "5". Once the player is on the final
 * lap, each crossing writes that racer's tag and StopWatch.TimeStamp into the next place slot. A
 * crossing by the PLAYER-tagged racer raises the shared HudController.TargetLapsCountt, refreshes
 * the lap label and may turn on magnets. When the player's count reaches
 * NguiMainContorller.LapsSelected, it slows time and disables player control and sounds. It then
 * uses Invoke to fill the unplaced horses, fade to black with stars and raise the win panel.
 */
using UnityEngine;

public class FindLapNo : MonoBehaviour {
    public UILabel totalLaps;
    public int posCount;
    int HolderVal;
    public UILabel[] PlaceLabels;
    public UILabel[] TimerLabels;
   
    public GameObject PannelNew;
    public GameObject SwipeplayerController;
    public GameObject[] HorsesList;
    public GameObject BlackBg;
    public GameObject[] Stars;
    int PlayerPos;
    public string[] HorsesName;
    public GameObject TimeClock;
    public GameObject TimeBomb;
    public GameObject[] MagnetLists;
    public GameObject GAmeOver;
    public AudioSource GameOverSound;
    string xx;
    int exists;
    void Start()
    {
        // Time.timeScale is global and is left at 0.2 when a race ends, so it is reset here.
        Time.timeScale = 1f;
        posCount=0;
        HolderVal=137;

        DelayWorkGUI();
      
        Debug.Log("Total" + HudController.TargetLapsCountt);
        Debug.Log("Lapes"+NguiMainContorller.LapsSelected);
    }
    void DelayWorkGUI()
    {
    }
    void OnTriggerEnter(Collider col)
    {
        // Colliders with any other name are ignored.
        if (col.gameObject.name.Equals("1") || col.gameObject.name.Equals("2") || col.gameObject.name.Equals("3") || col.gameObject.name.Equals("4") || col.gameObject.name.Equals("5"))
        {
            // This runs before the player's own increment below. With LapsSelected 3, recording
            // starts once the count is 2, so the player's final crossing is also placed.
            if (HudController.TargetLapsCountt +1 >= NguiMainContorller.LapsSelected)
            {
                posCount++;
                Debug.Log("Lap count" + HudController.TargetLapsCountt +"Lapes"+ NguiMainContorller.LapsSelected);
                // posCount is the finishing place, and place n fills slot n-1. A sixth or later
                // crossing writes nothing.
                switch (posCount)
                {
                    case 1:
                        // The tag, not the name, is shown. FindMissingPos compares these texts
                        // with HorsesName, so tags must match those names.
                        PlaceLabels[0].text = "" + col.gameObject.tag;
                        TimerLabels[0].text = "" + StopWatch.TimeStamp;
                        break;
                    case 2:
                        PlaceLabels[1].text = "" + col.gameObject.tag;
                        TimerLabels[1].text = "" + StopWatch.TimeStamp;
                        break;
                    case 3:
                        PlaceLabels[2].text = "" + col.gameObject.tag;
                        TimerLabels[2].text = "" + StopWatch.TimeStamp;
                        break;
                    case 4:
                        PlaceLabels[3].text = "" + col.gameObject.tag;
                        TimerLabels[3].text = "" + StopWatch.TimeStamp;
                        break;
                    case 5:
                        PlaceLabels[4].text = "" + col.gameObject.tag;
                        TimerLabels[4].text = "" + StopWatch.TimeStamp;
                        Debug.Log("posCoun:" + posCount);
                        break;

                }
            }
            if (col.gameObject.tag.Equals("PLAYER"))
               
            {
                Debug.Log("Total" + HudController.TargetLapsCountt);
                HudController.TargetLapsCountt = HudController.TargetLapsCountt + 1;
                Debug.Log("Target Count laps in find lape scripts"+HudController.TargetLapsCountt);
                totalLaps.text = "" + HudController.TargetLapsCountt + "/" + NguiMainContorller.LapsSelected;
                // With LapsSelected 4, crossings 1 to 3 switch on MagnetLists[2] and [3]. The
                // fourth crossing does not. Other lap settings switch on none.
                if ((HudController.TargetLapsCountt - 1 != NguiMainContorller.LapsSelected)
                && HudController.TargetLapsCountt != NguiMainContorller.LapsSelected)
                {
                    switch (NguiMainContorller.LapsSelected)
                    {
                        case 2:
                            MagnetLists[0].SetActive(true);
                            MagnetLists[1].SetActive(true);
                            break;
                        case 4:
                            MagnetLists[2].SetActive(true);
                            MagnetLists[3].SetActive(true);
                            break;
                        case 6:
                            MagnetLists[4].SetActive(true);
                            break;
                    }

                }
                if (HudController.TargetLapsCountt == NguiMainContorller.LapsSelected)
                {
                    Debug.Log("Lap count" + HudController.TargetLapsCountt + "Lapes" + NguiMainContorller.LapsSelected);
                    Time.timeScale = 0.2f;
                    // posCount was already raised above for this crossing, so PlayerPos is the
                    // player's place.
                    PlayerPos = posCount;
                    // Invoke delays count in scaled time, so at 0.2 the 2 s FindMissingPos call
                    // arrives after about 10 real seconds. BlackBackGround restores the scale, so
                    // GameWinDelay follows it shortly.
                    Invoke("BlackBackGround", 3f);
                    Invoke("GameWinDelay", 3.5f);
                    Invoke("FindMissingPos", 2f);
                    SwipeplayerController.GetComponent<PlayerControllerr>().enabled = false;
                    GameObject.FindWithTag("Player").GetComponent<PlaySound>().enabled = false;
                    GameObject.FindWithTag("Player").GetComponent<AudioSource>().enabled = false;
                    HorsesList[0].GetComponent<PlaySound>().enabled = false;
                    HorsesList[0].GetComponent<AudioSource>().enabled = false;
                    
                    if (NguiMainContorller.ModeCurrent == 1)
                    {
                        TimeClock.SendMessage("Pause");
                        TimeClock.SetActive(false);
                      

                    }
                    if (NguiMainContorller.ModeCurrent == 3)
                    {
                        TimeBomb.SetActive(false);
                    }
                }



            }
        }
        
       }
   /// <summary>
   /// Places 4 and 5 hide the first two stars, places 2 and 3 hide the second, and place 1 leaves
   /// them all.
   /// </summary>
   void PostionWiseStar()
    {
       

        if(PlayerPos==4 || PlayerPos==5){
            Stars[0].GetComponent<ShowMe>().enabled=false;
            Stars[1].GetComponent<ShowMe>().enabled=false;
        }
        else if(PlayerPos==3 || PlayerPos==2)
        {
            Stars[1].GetComponent<ShowMe>().enabled=false;
        }
        if(PlayerPos==1)
        {
            //default
        }
    }
   /// <summary>
   /// Shows game over, disables controls, animation and sounds by looking up objects by name, and
   /// schedules the same fade used after a win.
   /// </summary>
   void GameLose()
   {
       GameOverSound.Play();
       GAmeOver.SetActive(true);
       Invoke("BlackBackGround", 3f);
       SwipeplayerController.GetComponent<PlayerControllerr>().enabled = false;
        GameObject.Find("Player Controller").GetComponent<Controller>().enabled = false;
       GameObject.Find("GermanShepherd").GetComponent<Animation>().Stop();
       GameObject.Find("HUD ELEMETS").SetActive(false);
       GameObject.Find("GermanShepherd").GetComponent<PlaySound>().enabled = false;
       GameObject.Find("GermanShepherd").GetComponent<AudioSource>().enabled = false;
       
        HorsesList[0].GetComponent<PlaySound>().enabled = false;
       HorsesList[0].GetComponent<AudioSource>().enabled = false;
    }
   /// <summary>
   /// For each horse whose name appears in no place label, in HorsesName order, this writes it into
   /// the next free slot with the current timestamp.
   /// </summary>
   void FindMissingPos()
   {
       // Needs at least 5 entries in PlaceLabels and HorsesName. For each horse, searches the
       // labels; setting j to 5 ends the search at the first match.
       for (int i = 0; i < 5; i++)
       {
           exists =0;
           for(int j = 0; j < 5; j++)
           {
               if (PlaceLabels[j].text == HorsesName[i])
               {
                   j = 5;
                   exists = 1;
               }
              

           }
           if (exists == 0)
           {
               // For example, if the player finished third, posCount is 3, and two unplaced horses
               // go into slots 3 and 4.
               PlaceLabels[posCount].text = "" + HorsesName[i];
               TimerLabels[posCount].text = ""+StopWatch.TimeStamp;
               posCount++;


           }
       }
   }
   /// <summary>
   /// Normal speed is restored before the fade and star handling.
   /// </summary>
   void BlackBackGround()
   {
      
       Time.timeScale = 1f;
       BlackBgg();
       PostionWiseStar();
   }
   void BlackBgg()
   {
       BlackBg.GetComponent<Animator>().SetBool("blackBg",true);
   }
   void GameWinDelay()
   {
       // The win panel's FindGameWin is reached through SendMessage.
       PannelNew.SendMessage("FindGameWin");
   }
   /// <summary>
   /// Turns off the Controller1 component and stops the animation on the first four horses.
   /// </summary>
   void OpponentDelay()
   {
       HorsesList[0].GetComponent<Controller1>().enabled = false;
       HorsesList[1].GetComponent<Controller1>().enabled = false;
       HorsesList[2].GetComponent<Controller1>().enabled = false;
       HorsesList[3].GetComponent<Controller1>().enabled = false;
       HorsesList[0].GetComponent<Animation>().Stop();
       HorsesList[1].GetComponent<Animation>().Stop();
       HorsesList[2].GetComponent<Animation>().Stop();
       HorsesList[3].GetComponent<Animation>().Stop();
   
   }
    void Find()
    { 
    }
	// Update is called once per frame
	void Update () {
	
	}
}
