/*
 * Runs the main menu of a Unity scene built with NGUI. Button handlers show and hide panels in
 * pairs, with MenuPannel as the hub and SettingPannel as the hub for its own sub-panels. Music
 * volume and mute state are saved in PlayerPrefs and applied to the AudioSource on the object
 * tagged MainCamera. Choices for race mode, difficulty, laps, time and character go into static
 * fields, so they outlive this object when another scene is loaded. Characters are unlocked by
 * spending the TotalCoins pref.
 */
using UnityEngine;
using System.Collections;
 
public class NguiMainContorller : MonoBehaviour
{
    /// <summary>
    /// Each Button handler below activates its panel and hides MenuPannel, and the matching Rev
    /// handler does the reverse, so exactly one of the pair is visible after either call.
    /// </summary>
    public GameObject MenuPannel;
    public GameObject MapPannel;
    public GameObject NewsPannel;
    public GameObject HelpPannel;
    public GameObject SettingPannel;
    /// <summary>
    /// These panels are swapped with SettingPannel rather than MenuPannel, so leaving one returns
    /// to the settings screen.
    /// </summary>
    public GameObject Setting_inner_Audio;
    public GameObject ControlsPannel;
    public GameObject LanguagesPannel;
    public GameObject ConnectPannel;
    public GameObject StorePannel;
    public GameObject HelpPannell;
    /// <summary>
    /// Start activates exactly one on/off pair, chosen from the saved MusicStatus.
    /// </summary>
    public GameObject AudioOnButton;
    public GameObject AudioOffButton;
    public GameObject AudioOnLbl;
    public GameObject AudioOffLbl;
	public GameObject TournmentScreen;
	public GameObject dogSelectionTournment;
	public GameObject dogSelectionQuickRace;
	public GameObject lapsSelectionTournment;
	public GameObject lapsSelectionQuickRace;
    /// <summary>
    /// Its value is written unchanged to both the Music pref and the camera AudioSource volume.
    /// </summary>
    public UISlider Music;
    public static float MusicVal;
	public GameObject Item01;

	/// <summary>
	/// Both arrays are indexed by difficulty: 0 easy, 1 medium, 2 hard. LapsSelectionn reads the
	/// SelectedList label at the same index.
	/// </summary>
	public GameObject[] SeletionMode;
	public UILabel[] SelectedList;
	/// <summary>
	/// Update reads this every frame: 1 and 3 drive the two mode animators, and any other value
	/// stops both.
	/// </summary>
	public static int ModeCurrent=0;
	public static int JokieNo=0;
	/// <summary>
	/// Chooses the price case in BuyOne. A value of 0, set by JokieOne and Start, matches no case,
	/// so nothing is bought.
	/// </summary>
	int JokieInnerTrigger=0;
	public UILabel CoinsPlayer;
	/// <summary>
	/// Start clears indices 0 to 3 from the Player1 to Player4 prefs. BuyOne clears index trigger
	/// minus one, up to index 4.
	/// </summary>
	public GameObject[] spritesLocks;
	public GameObject[] spritesScrits;
	private int PurchaseHolder = 0;
	/// <summary>
	/// Set by difficulty: 90, 180 or 300.
	/// </summary>
	public static float TotalTime = 0;

	public GameObject VIQuickRace;
	public GameObject VITurnament;
	public UnityEngine.UI.Text Coin;
	public static int ModeSelected;
	public static int LapsSelected;

    public void Start()
	
    {
		// Time.timeScale is global and survives scene loads, so it is reset here. The
		// WaitForSeconds delays below use scaled time and would stall at 0.
		Time.timeScale = 1;
		// Runs on every start of this menu, so the balance BuyOne checks begins at 0 here.
		PlayerPrefs.SetInt ("TotalCoins",0);
		// A missing key reads as 0, so this branch runs once: it turns music on and sets the flag
		// so later starts keep the player's choice.
		if (PlayerPrefs.GetInt ("SoundOnStart") == 0) {
			PlayerPrefs.SetInt ("MusicStatus",1);
			PlayerPrefs.SetInt ("SoundOnStart",1);
		}
		// AudioOff and AudioON also rewrite MusicStatus, and both need an object tagged MainCamera
		// with an AudioSource.
		if(PlayerPrefs.GetInt("MusicStatus")==0)
		{
			AudioOff();
			AudioOffButton.SetActive(true);
			AudioOffLbl.SetActive(true);
			AudioOnButton.SetActive(false);
			AudioOnLbl.SetActive(false);
			Debug.Log("Audio_off");
		}
		else
		{
			AudioON();
			AudioOffButton.SetActive(false);
			AudioOffLbl.SetActive(false);
			AudioOnButton.SetActive(true);
			AudioOnLbl.SetActive(true);
			Debug.Log("Audio_oN");
		}
		StartCoroutine (unityAds());
			StartCoroutine (MainSoundPlay ());
		PurchaseHolder = 0;

		JokieNo = 0;
		JokieInnerTrigger = 0;

	
		// Music defaults to full volume 1 when it has never been saved.
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetFloat("Music",1);
		}
		if(!PlayerPrefs.HasKey("MusicStatus"))
		{
			PlayerPrefs.SetInt("MusicStatus",1);
		}
		// The slider and the camera volume are both loaded from the same saved value, so they
		// agree on entry.
		Music.value=PlayerPrefs.GetFloat("Music");
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");//MAins sound gets added to camera main
		mainCamera.GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("Music");
		// A PlayerN value of 1 means unlocked, and that character's lock overlay at index N minus
		// one is hidden.
		if (PlayerPrefs.GetInt ("Player1") == 1) {
						spritesLocks [0].SetActive (false);
			}
		if (PlayerPrefs.GetInt ("Player2") == 1) {
						spritesLocks [1].SetActive (false);
			}
		if (PlayerPrefs.GetInt ("Player3") == 1) {
						spritesLocks [2].SetActive (false);
			}
		if (PlayerPrefs.GetInt ("Player4") == 1) {
						spritesLocks [3].SetActive (false);
			}
	}
    IEnumerator unityAds()
    {
        yield return new WaitForSeconds(1f);
    }

    IEnumerator MainSoundPlay()
    {
        yield return new WaitForSeconds(0.4f);
        if (PlayerPrefs.GetInt("MusicStatus") == 1)
        {
        }
    }
	void LoadPracticeMode()
	{
		Application.LoadLevel ("practice");
	}
	void LoadGame()
	{
		 
		// Invoke finds the method by its name string, so renaming LoadGameTrue breaks this without
		// a compile error. The total delay is 1 s here plus 3 s in LoadAds, about 4 s before Hud
		// loads.
		Invoke ("LoadGameTrue", 1f);
	}

	void LoadGameTrue()
	{
		StartCoroutine (LoadAds()); 
	}
	IEnumerator LoadAds()
	{ 
		yield return new WaitForSeconds (2f);
		yield return new WaitForSeconds (1f); 
		{
			Application.LoadLevel("Hud");
		}
	}
 
	/// <summary>
	/// The mode values 3 and 1 are what Update switches on.
	/// </summary>
	void KnockOutMode()
	{
		ModeCurrent = 3;
	}
	void TournmentMode()
	{
		ModeCurrent = 1;
	}
	void PlayButton()
	{
		MapPannel.SetActive(true);
		MenuPannel.SetActive(false);
	}
	void PlayButtonRev()
	{
		MapPannel.SetActive(false);
		MenuPannel.SetActive(true);
	}
	void NewsButton()
	{
		NewsPannel.SetActive(true);
		MenuPannel.SetActive(false);
	}
	void NewsButtonRev()
	{
		NewsPannel.SetActive(false);
		MenuPannel.SetActive(true);
	}
	void HelpButton()
	{
		HelpPannel.SetActive (true);
		MenuPannel.SetActive(false);
	}
	void HelpButtonRev()
	{
		HelpPannel.SetActive (false);
		MenuPannel.SetActive(true);
	}
	void SettingButton()
	{
		SettingPannel.SetActive (true);
		MenuPannel.SetActive(false);
	}
	void SettingButtonRev()
	{
		SettingPannel.SetActive (false);
		MenuPannel.SetActive(true);
	}
	/// <summary>
	/// Each Show/Hide pair below swaps a sub-panel with SettingPannel.
	/// </summary>
	void ShowAudioPannel()
	{
		Setting_inner_Audio.SetActive (true);
		SettingPannel.SetActive (false);
	}
	void HideAudioPannel()
	{
		Setting_inner_Audio.SetActive (false);
		SettingPannel.SetActive (true);
	}
	void ShowControlPannel()
	{
		SettingPannel.gameObject.SetActive(false);
		ControlsPannel.gameObject.SetActive(true);
	}
	void HideControlPannel()
	{
		SettingPannel.gameObject.SetActive(true);
		ControlsPannel.gameObject.SetActive(false);
	}
	void ShowLanguagesPannel()
	{
		SettingPannel.gameObject.SetActive(false);
		LanguagesPannel.gameObject.SetActive(true);
	}
	void HideLanguagesPannel()
	{
		SettingPannel.gameObject.SetActive(true);
		LanguagesPannel.gameObject.SetActive(false);
	}
	void ShowConnectPannel()
	{
		ConnectPannel.gameObject.SetActive(true);
		SettingPannel.gameObject.SetActive(false);
	}
	void HideConnectPannel()
	{
		ConnectPannel.gameObject.SetActive(false);
		SettingPannel.gameObject.SetActive(true);
	}	
	void ShowHelpPannel()
	{
		HelpPannell.gameObject.SetActive(true);
		SettingPannel.gameObject.SetActive(false);
	}
	void HideHelpPannel()
	{
		HelpPannell.gameObject.SetActive(false);
		SettingPannel.gameObject.SetActive(true);
	}
	void ShowStorePannel()
	{		
		StorePannel.gameObject.SetActive(true);
		MenuPannel.gameObject.SetActive(false);
	}
	void HideStorePannel()
	{
		
		StorePannel.gameObject.SetActive(false);
		MenuPannel.gameObject.SetActive(true);
	}
	/// <summary>
	/// Saves the value at once and applies it as the volume. It leaves mute alone, so volume and
	/// mute stay independent.
	/// </summary>
	void MusicSlideVal()
	{
		MusicVal=Music.value;
		PlayerPrefs.SetFloat("Music",MusicVal);
		Debug.Log(""+MusicVal);
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		 mainCamera.GetComponent<AudioSource>().volume=MusicVal;
	}
	/// <summary>
	/// Muting keeps the track playing silently, and MusicStatus 0 makes Start restore the muted
	/// state.
	/// </summary>
	void AudioOff()
	{
		Debug.Log("mainSoundOFF");
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		mainCamera.GetComponent<AudioSource> ().mute = true;
		PlayerPrefs.SetInt("MusicStatus",0);
	}
	void AudioON()
	{
		Debug.Log("mainSoundOn");
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		mainCamera.GetComponent<AudioSource> ().mute = false;

		PlayerPrefs.SetInt("MusicStatus",1);
	}
 
	/// <summary>
	/// Tournament flow is MapPannel, TournmentScreen, dogSelectionTournment,
	/// lapsSelectionTournment. Quick race is MapPannel, dogSelectionQuickRace,
	/// lapsSelectionQuickRace. Each Rev handler steps back one screen.
	/// </summary>
	void SelectionScreen()
	{
		MapPannel.SetActive (false);
		TournmentScreen.SetActive (true);
	}
	void RevSelectionScreen()
	{
		MapPannel.SetActive (true);
		TournmentScreen.SetActive (false);
	}
	void RevDogQuickRace()
	{
		MapPannel.SetActive (true);
		dogSelectionQuickRace.SetActive (false);
	}
	void SelectDogQuickRace()
	{
		MapPannel.SetActive (false);
		dogSelectionQuickRace.SetActive (true);
	}
	void LapsSelectionQuickRace()
	{
		StartCoroutine (unityAds());
		dogSelectionQuickRace.SetActive (false);
		lapsSelectionQuickRace.SetActive (true);
	}
	void RevLapsSelectionQuickRace()
	{
		dogSelectionQuickRace.SetActive (true);
		lapsSelectionQuickRace.SetActive (false);
	}
	void RevDogTournament()
	{
		TournmentScreen.SetActive (true);
		dogSelectionTournment.SetActive (false);
		
	}
	void SelectDogTournment()
	{
		TournmentScreen.SetActive (false);
		dogSelectionTournment.SetActive (true);
	}
	void RevSelectDogTournment()
	{
		TournmentScreen.SetActive (true);
		dogSelectionTournment.SetActive (false);
	}
	void WaitJokieSelection()
	{
		// GameObject.Find searches active objects by exact name on every call. It returns null if
		// "Item 0" is missing or inactive, and the chained call would then throw. SendMessage
		// reaches every script on that object that has OnClick.
		GameObject.Find ("Item 0").GetComponent<UICenterOnClick> ().SendMessage ("OnClick");
	}
	void WaitHorseSeletion()
	{
		// Uses an assigned reference instead of a name lookup.
		Item01.gameObject.GetComponent<UICenterOnClick>().SendMessage("OnClick");
	}
	void LapsSelectionTournment()
	{
		StartCoroutine (unityAds());
		dogSelectionTournment.SetActive (false);
		lapsSelectionTournment.SetActive (true);
	}
	void RevLapsSelectionTournment()
	{
		dogSelectionTournment.SetActive (true);
		lapsSelectionTournment.SetActive (false);
	}
	/// <summary>
	/// Each difficulty sets mode, default laps and time together. The print runs before the
	/// assignment, so it shows the previous lap count.
	/// </summary>
	void SelectEasy()
	{
		print ("easy Lap" + LapsSelected);
		TotalTime = 90;
		ModeSelected = 1;
		LapsSelected = 1;
		// The chosen tile is tinted gold (234,191,62) and the other two are reset to white.
		SeletionMode [0].GetComponent<UITexture> ().color = new Color32 (234, 191, 62, 255);
		SeletionMode [1].GetComponent<UITexture> ().color = new Color32 (255, 255, 255, 255);
		SeletionMode [2].GetComponent<UITexture> ().color = new Color32 (255, 255, 255, 255);

	}
	void SelectMedium()
	{
		TotalTime = 180;
		print ("Medium Lap" + LapsSelected);
		ModeSelected = 2;
		LapsSelected = 2;
		print ("Medium Lap" + LapsSelected);
		SeletionMode [0].GetComponent<UITexture> ().color = new Color32 (255, 255, 255, 255);
		SeletionMode [1].GetComponent<UITexture> ().color = new Color32 (234, 191, 62, 255);
		SeletionMode [2].GetComponent<UITexture> ().color = new Color32 (255, 255, 255, 255);
	}
	void SelectHard()
	{
		TotalTime = 300;
		print ("Hard Lap" + LapsSelected);
		ModeSelected = 3;
		LapsSelected = 3;
		SeletionMode [0].GetComponent<UITexture> ().color = new Color32 (255, 255, 255, 255);
		SeletionMode [1].GetComponent<UITexture> ().color = new Color32 (255, 255, 255, 255);
		SeletionMode [2].GetComponent<UITexture> ().color = new Color32 (234, 191, 62, 255);
	}
	/// <summary>
	/// Matches the label text exactly, including the leading zero. Example: mode 2 with label "04"
	/// gives 4 laps; a label not listed keeps the default from SelectMedium, which is 2. If no
	/// difficulty has been picked (mode 0), LapsSelected is left unchanged.
	/// </summary>
	void LapsSelectionn()
	{
		if (ModeSelected == 1) 
		{
			switch(SelectedList[0].text)
			{
				case "01":LapsSelected=1;print("sadsdsd");print ("Lap Selected 1" + LapsSelected);break;
			    case "03":LapsSelected=3;print("sadsdsd");print ("Lap Selected 1" + LapsSelected);break;
			}
		}
		else if (ModeSelected == 2) 
		{
			switch(SelectedList[1].text)
			{
				case "01":LapsSelected=2;break;
				case "02":LapsSelected=2;break;
				case "04":LapsSelected=4;break;
			}
		}
		else if (ModeSelected == 3) 
		{
			switch(SelectedList[2].text)
			{
			    case "02":LapsSelected=3;break;
				case "04":LapsSelected=4;break;
				case "06":LapsSelected=6;break;
			}
		}
    }
	/// <summary>
	/// JokieNo is the chosen character index. The Player check in each handler below assigns the
	/// same value again, so JokieNo does not depend on whether the character is unlocked.
	/// </summary>
	void JokieOne()
	{
		JokieNo = 0;
		JokieInnerTrigger = 0;
	}
	void JokieTwo() 
	{
		JokieInnerTrigger = 1;
		JokieNo=1;
		if(PlayerPrefs.GetInt("Player1")==1)
		{
			JokieNo=1;
		}
	}
	void Jokiethree()
	{
		JokieInnerTrigger = 2;
		
		JokieNo=2;
		if(PlayerPrefs.GetInt("Player2")==1)
		{
			JokieNo=2;
		}
		
	}
	void JokieFour() {
		JokieInnerTrigger = 3;
		
		JokieNo=3;
		if(PlayerPrefs.GetInt("Player3")==1)
		{
			JokieNo=3;
		}
	}
	void JokieFive() 
	{
		
		JokieInnerTrigger = 4;
		JokieNo=4;
		if(PlayerPrefs.GetInt("Player1")==1)
		{
			JokieNo=4;
		}
	}
	/// <summary>
	/// Prices by trigger are 1: 200, 2: 300, 3: 400, 4: 400 and 5: 500. For example, a balance of
	/// 350 with trigger 2 leaves 50, hides spritesLocks[1] and sets Player2 to 1. With a balance
	/// below the price, nothing changes.
	/// </summary>
	void BuyOne(){
		switch (JokieInnerTrigger)
		{
			case 1:
				if (PlayerPrefs.GetInt ("TotalCoins") >= 200) {
							PurchaseHolder = PlayerPrefs.GetInt ("TotalCoins");
							PurchaseHolder -= 200;
							PlayerPrefs.SetInt ("TotalCoins", PurchaseHolder);
							spritesLocks [0].SetActive (false);
							PlayerPrefs.SetInt ("Player1", 1);
						} break;
		case 2:		
			if (PlayerPrefs.GetInt ("TotalCoins") >= 300) {
						PurchaseHolder = PlayerPrefs.GetInt ("TotalCoins");
						PurchaseHolder -= 300;
						PlayerPrefs.SetInt ("TotalCoins", PurchaseHolder);
						spritesLocks [1].SetActive (false);
						PlayerPrefs.SetInt ("Player2", 1);
				} break;
		case 3:	
				
			if (PlayerPrefs.GetInt ("TotalCoins") >= 400) {
						PurchaseHolder = PlayerPrefs.GetInt ("TotalCoins");
						PurchaseHolder -= 400;
						PlayerPrefs.SetInt ("TotalCoins", PurchaseHolder);
						spritesLocks [2].SetActive (false);
						PlayerPrefs.SetInt ("Player3", 1);
				} break;
		case 4:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 400) {
						PurchaseHolder = PlayerPrefs.GetInt ("TotalCoins");
						PurchaseHolder -= 400;
						PlayerPrefs.SetInt ("TotalCoins", PurchaseHolder);
						spritesLocks [3].SetActive (false);
						PlayerPrefs.SetInt ("Player4", 1);
				} break;
		case 5:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 500) {
						PurchaseHolder = PlayerPrefs.GetInt ("TotalCoins");
						PurchaseHolder -= 500;
						PlayerPrefs.SetInt ("TotalCoins", PurchaseHolder);
						spritesLocks [4].SetActive (false);
						PlayerPrefs.SetInt ("Player5", 1);
				} break;
		}
	}
	void Update()
	{
		// Each branch only enables its own animator. Moving straight from mode 1 to 3 leaves
		// VITurnament's animator on; both are disabled only when ModeCurrent is some other value.
		if (ModeCurrent==1) {
						VITurnament.GetComponent<Animator> ().enabled = true;
				} else if (ModeCurrent == 3) {
						VIQuickRace.GetComponent<Animator> ().enabled = true;
				} else {
						VITurnament.GetComponent<Animator> ().enabled = false;
						VIQuickRace.GetComponent<Animator> ().enabled = false;
				}
	}
}
