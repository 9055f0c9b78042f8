/*
 * Runs one mission scene of a score-attack level. Start reads the level argument (A1 to A20) to
 * pick the countdown, the spawn point and the goal text. It then waits on the start window until
 * ok releases the timer and shows the joystick. Update ticks the countdown, turns public one-frame
 * flags into level points, and compares the score with the goal for the same argument, starting
 * waitsuccess once; running out of time opens the fail window and freezes time. Success saves
 * progress through MadLevelProfile and the running total in PlayerPrefs, while the button handlers
 * pause, resume, restart or leave the scene, using Time.timeScale as the shared pause switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Linq;
using UnityEngine.UI;

public class gameplay : MonoBehaviour {
	/// <summary>
	/// Set only by MarkLevelCompleted; WaitForAnimation reads it to choose between advancing and
	/// returning to the level select screen.
	/// </summary>
	private bool completed = false;
	public Canvas RateWind;
	public Canvas Startcanvas;
	public Text lvl;
	public Canvas successwind;
	public Canvas failwind;
	public Canvas pausewind;
	/// <summary>
	/// Points earned in this scene; Start sets it to 0, Update raises it, and waitsuccess adds it
	/// to the saved total.
	/// </summary>
	public int levelsore;
	/// <summary>
	/// Mirror of the PlayerPrefs key TotalScore, reread every frame in Update; a missing key reads
	/// as 0.
	/// </summary>
	public int totalscore;
	public Text leveltxt;
	/// <summary>
	/// Seconds left; Start overwrites the inspector value for levels A1 to A20.
	/// </summary>
	public float MyTimer;
	public Text Time1;
	public Text totltxt;
	public Text failed_txt;
	/// <summary>
	/// While true the countdown does not tick; Start sets it, ok clears it and waitsuccess sets it
	/// again.
	/// </summary>
	private bool Stoptime;
	public GameObject joystick;
	/// <summary>
	/// Lamposttrig, civildead and ForcTrig are one-frame flags: Update adds their points and clears
	/// them, so setting one several times within a single frame counts once.
	/// </summary>
	public bool Lamposttrig;
	public bool civildead;
	public bool ForcTrig;
	public bool Attac_Civilian;
	public bool LevelCompleted1 = false;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject Bloodparticle;
	public GameObject attackpoint;
	
	/// <summary>
	/// Start moves Player_1[0] to Player_pos[n - 1] for level An, so A20 uses index 19.
	/// </summary>
	public Transform[] Player_1;
	public GameObject[] Player_pos;
	/// <summary>
	/// Start hides the first three entries and shows the one at inappurchase.count, so the array
	/// needs at least three entries and that index must lie inside it.
	/// </summary>
	public GameObject[] Current_player;
	//音效
	public AudioClip sound_touch;
	private AudioSource audio;
	private AudioClip defaultClip;
	//胜利音效
	public AudioClip Win_Sound;

	public bool adsOff;

	//是否胜利
	public  bool suucessTrig=false;
    public static bool AdOnes;

	//通关状态
	int clearState;
	private bool firstFail;

	void Start (){
		MyAdsManager.Instance.ShowAd (MyAdsTypes.Banner, @"bannergame");
		firstFail = true;
		// Time scale carries over between scene loads, and the fail and pause paths leave it at 0,
		// so a reload through RestartButton would start frozen without this reset.
		Time.timeScale=1;
		audio = GetComponent<AudioSource>();
		audio.volume = 1f;
		defaultClip = audio.clip;



		joystick.SetActive(false);
		levelsore = 0;

		cam1.SetActive (true);
		cam2.SetActive (false);

		// Holds the countdown until ok is pressed on the start window.
		Stoptime = true;

		LevelCompleted1 = false;
		successwind = successwind.GetComponent<Canvas>();
		failwind = failwind.GetComponent<Canvas>();
		pausewind = pausewind.GetComponent<Canvas>();
		Startcanvas = Startcanvas.GetComponent<Canvas>();
		RateWind = RateWind.GetComponent<Canvas>();

		Startcanvas.enabled = false;
		successwind.enabled = false;
		failwind.enabled = false;
		pausewind.enabled = false;
		RateWind.enabled = false;
		for (int i = 0; i < 3;i++)
		{
			Current_player[i].SetActive(false);
		}
		Current_player[inappurchase.count].SetActive(true);
		Debug.Log ("GetType:"+Current_player[inappurchase.count].GetType());
		// At most one of the twenty branches matches; each sets the countdown, the spawn point and
		// the goal text, whose number equals the threshold Update checks for that level. For an
		// argument outside A1 to A20 none runs, MyTimer keeps its inspector value and the start
		// window stays hidden.
		if (MadLevelManager.MadLevel.arguments == "A1") {
			// A1 and A2 get 150 seconds, A3 to A10 get 350, A11 gets 600 and A12 to A20 get 650.
			MyTimer = 150f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [0].transform.position;
			lvl.text = "摧毁能摧毁的一切，150分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A2") {
			MyTimer = 150f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [1].transform.position;
			lvl.text = "摧毁能摧毁的一切，250分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A3") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [2].transform.position;
			lvl.text = "摧毁能摧毁的一切，350分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A4") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [3].transform.position;
			lvl.text = "摧毁能摧毁的一切，450分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A5") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [4].transform.position;
			lvl.text = "摧毁能摧毁的一切，570分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A6") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [5].transform.position;
			lvl.text = "摧毁能摧毁的一切，650分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A7") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [6].transform.position;
			lvl.text = "摧毁能摧毁的一切，750分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A8") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [7].transform.position;
			lvl.text = "摧毁能摧毁的一切，850分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A9") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [8].transform.position;
			lvl.text = "摧毁能摧毁的一切，950分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A10") {
			MyTimer = 350f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [9].transform.position;
			lvl.text = "摧毁能摧毁的一切，850分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A11") {
			MyTimer = 600f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [10].transform.position;
			lvl.text = "摧毁能摧毁的一切，950分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A12") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [11].transform.position;
			lvl.text = "摧毁能摧毁的一切，950分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A13") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [12].transform.position;
			lvl.text = "摧毁能摧毁的一切，950分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A14") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [13].transform.position;
			lvl.text = "摧毁能摧毁的一切，1100分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A15") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [14].transform.position;
			lvl.text = "摧毁能摧毁的一切，1200分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A16") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [15].transform.position;
			lvl.text = "摧毁能摧毁的一切，1250分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A17") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [16].transform.position;
			lvl.text = "摧毁能摧毁的一切，1300分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A18") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [17].transform.position;
			lvl.text = "摧毁能摧毁的一切，1350分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A19") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [18].transform.position;
			lvl.text = "摧毁能摧毁的一切，1400分完成任务";
		}
		if (MadLevelManager.MadLevel.arguments == "A20") {
			MyTimer = 650f;
			Startcanvas.enabled = true;
			Player_1[0].transform.position = Player_pos [19].transform.position;
			lvl.text = "摧毁能摧毁的一切，1500分完成任务";
		}
		
		
		
	}
	/// <summary>
	/// Restores normal time and swaps the rate window for the start window; Rate1 does the same
	/// after a click sound and a tips message.
	/// </summary>
	public void NoRate()
	{
		Time.timeScale=1;
		RateWind.enabled = false;
		Startcanvas.enabled = true;
	}
	public void Rate1()
	{
		Debug.LogError ("$$$$$$$$$$$$$$$$$$$$$  000000 ");
		Play_ButtonClickSound ();
		Time.timeScale = 1;
		MyAdsManager.Instance.showTips ("客服邮箱:support@studio.example");
		RateWind.enabled = false;
		Startcanvas.enabled = true;
	}
	private void Play_ButtonClickSound()
	{MyAdsManager.Instance.LogError ("gameplay  Play_ButtonClickSound ");
		// Plays sound_touch through a temporary source at this object's position rather than
		// through the component's own AudioSource.
		AudioSource.PlayClipAtPoint(sound_touch,transform.position);
	}

	IEnumerator waitSeconds() {
		yield return new WaitForSeconds(.1f);
		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play();
	}
	/// <summary>
	/// Starts play: releases the countdown, hides the start window, shows the joystick and hooks
	/// AttackClick onto the two attack buttons found by path under the joystick. Find returns null
	/// for a missing path, so the chain would throw there, and each call adds the listeners again.
	/// </summary>
	public void ok()
	{MyAdsManager.Instance.LogError ("gameplay  ok ");
		Play_ButtonClickSound ();
		Stoptime = false;
		Startcanvas.enabled = false;
		joystick.SetActive(true);

		joystick.transform.Find("Canvas/Panel/Attack1").gameObject.GetComponent<Button>().onClick.AddListener(AttackClick);
		joystick.transform.Find("Canvas/Panel/Attack2").gameObject.GetComponent<Button>().onClick.AddListener(AttackClick);

	}
	void Update () {

		// Read every frame so the fail text and the success total use the latest saved value.
		totalscore = PlayerPrefs.GetInt ("TotalScore");
		// Ticks only while MyTimer is above 1 and the timer is running; the display floors the
		// value, so 149.7 shows as 149. Once a tick drops it below 1, the next frame takes the
		// fail branch.
		if (MyTimer>1&&!Stoptime)  {

			MyTimer -= Time.deltaTime;
			int seconds = Mathf.FloorToInt(MyTimer); 
			Time1.text = seconds.ToString();
		} 
		else if (MyTimer<1)// End of time 
		{
			// Update keeps reaching this branch every frame once time runs out, so firstFail limits
			// the fail interstitial to one showing per scene load.
			if (firstFail) {
				MyAdsManager.Instance.ShowAd (MyAdsTypes.Interstitial, "intervalmissionfail");
				firstFail = false;
			}

			// Clamping to 0 keeps every later frame in this branch, and a time scale of 0 freezes
			// the game behind the fail window.
			MyTimer = 0;
			joystick.SetActive(false);
			failwind.enabled = true;
			totalscore = PlayerPrefs.GetInt ("TotalScore");
			failed_txt.text = totalscore.ToString();
			Time.timeScale = 0;
		}
		// Point values are 1 for ForcTrig, 20 for civildead and 6 for Lamposttrig; for example,
		// two lampposts and one civilian on separate frames give 6 + 6 + 20 = 32.
		if (ForcTrig) {
			levelsore += 1;
			leveltxt.text = levelsore.ToString ();
			ForcTrig = false;
		}
		// Like pausebutton, Escape pauses only while no start, success or fail window is showing,
		// and stops time until ResumeButton.
		if (Input.GetKey(KeyCode.Escape) && (successwind.enabled == false) && (failwind.enabled == false) && (Startcanvas.enabled == false))
		{
			// GetKey is true on every frame the key is held, so this repeats with the same result
			// while held.
			pausewind.enabled = true;
			joystick.SetActive(false);
			Time.timeScale = 0;
		}
		if(civildead)
		{
			levelsore += 20;
			leveltxt.text = levelsore.ToString ();
			civildead = false;
		}
		if (Lamposttrig) {
			levelsore += 6;
			leveltxt.text = levelsore.ToString ();
			Lamposttrig = false;
		}

		// Goals range from 150 for A1 to 1500 for A20 and match the goal text set in Start; the
		// score only needs to reach the goal, not hit it exactly.
		if(MadLevelManager.MadLevel.arguments=="A1"){//过关
			// clearState latches after the first success so waitsuccess starts once; without it the
			// coroutine would restart every frame while the score stays above the goal.
			if(levelsore >=150 && clearState==0)//条件
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A2"){//过关
			if(levelsore >=250 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A3"){//过关
			if(levelsore >=350 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A4"){//过关
			if(levelsore >=450 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A5"){//过关
			if(levelsore >=570 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A6"){//过关
			if(levelsore >=650 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A7"){//过关
			if(levelsore >=750 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A8"){//过关
			if(levelsore >=850 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A9"){//过关
			if(levelsore >=950 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A10"){//过关
			if(levelsore >=850 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A11"){//过关
			if(levelsore >=950 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A12"){//过关
			if(levelsore >=950 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A13"){//过关
			if(levelsore >=950 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A14"){//过关
			if(levelsore >=1100 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A15"){//过关
			if(levelsore >=1200 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A16"){//过关
			if(levelsore >=1250 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A17"){//过关
			if(levelsore >=1300 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A18"){//过关
			if(levelsore >=1350 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A19"){//过关
			if(levelsore >=1400 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}

		if(MadLevelManager.MadLevel.arguments=="A20"){//过关
			if(levelsore >=1500 && clearState==0)
			{
				StartCoroutine(waitsuccess());
				clearState = 1;
			}
		}


		
		
		
	}
		/// <summary>
		/// Success sequence: an ad request, the win sound and a camera swap 1.5 seconds later, then
		/// the joystick is hidden and the countdown stopped. Stopping it keeps MyTimer above 1, so
		/// the fail branch cannot fire while this runs.
		/// </summary>
		IEnumerator waitsuccess()
		{
		    MyAdsManager.Instance.ShowAd (MyAdsTypes.Interstitial, "intervalmissionclear");
		AudioSource.PlayClipAtPoint(Win_Sound,transform.position);
		StartCoroutine (wait_cam ());
		joystick.SetActive(false);
		Stoptime=true;
		MarkLevelCompleted();
		// LevelCompleted1 is true only during the following 5-second wait.
		LevelCompleted1 = true;
		// WaitForSeconds uses scaled time, so a pause by Escape or pausebutton during this wait
		// (still allowed, since the success window is hidden) holds the success window back until
		// ResumeButton.
		yield return new WaitForSeconds(5);
		successwind.enabled = true;
		// Adds the level score plus a fixed bonus of 250 to the saved total; for example, a saved
		// 1000 and 160 level points store 1410.
		PlayerPrefs.SetInt ("TotalScore", totalscore + levelsore + 250);
		totalscore = PlayerPrefs.GetInt ("TotalScore");
		totltxt.text = totalscore.ToString ();

		LevelCompleted1 = false;
	}
	/// <summary>
	/// Switches from cam1 to cam2 after 1.5 scaled seconds.
	/// </summary>
	IEnumerator wait_cam() {
		yield return new WaitForSeconds (1.5f);
		cam1.SetActive (false);
		cam2.SetActive (true);
	}
	/// <summary>
	/// Plays the click and leaves the scene loading to WaitForAnimation, which runs 2 seconds
	/// later.
	/// </summary>
	public void nextLevel(){MyAdsManager.Instance.LogError ("gameplay  nextLevel ");
		SIS.DBManager.isPurchased("no_ads");
		Play_ButtonClickSound();
		StartCoroutine(WaitForAnimation());
	}

	public void HomeButton()
	{MyAdsManager.Instance.LogError ("gameplay  HomeButton ");
		Play_ButtonClickSound();
		Application.LoadLevel("MainMenu");
	}

	public void RestartButton(){MyAdsManager.Instance.LogError ("gameplay  RestartButton ");
		SIS.DBManager.isPurchased("no_ads");
		Play_ButtonClickSound();
		Application.LoadLevel (Application.loadedLevel);
	}
	public void RateButton()
	{
		Debug.LogError ("$$$$$$$$$$$$$$$$$$$$$  11111111 ");
		Play_ButtonClickSound();
		MyAdsManager.Instance.showTips ("客服邮箱:support@studio.example");
	}

	public void ResumeButton()
	{MyAdsManager.Instance.LogError ("gameplay  ResumeButton ");
		Play_ButtonClickSound();
		Time.timeScale=1;
		joystick.SetActive(true);
		pausewind.enabled = false;
	}
	public void pausebutton()
	{MyAdsManager.Instance.LogError ("gameplay  pausebutton ");
  		// The interstitial request comes before the check, so it is made even when the pause is
  		// refused because a start, success or fail window is open.
  		MyAdsManager.Instance.ShowAd (MyAdsTypes.Interstitial, "intervalpause");
		Play_ButtonClickSound();
		if ((successwind.enabled == false) && (failwind.enabled == false) &&(Startcanvas.enabled==false)) {
			pausewind.enabled = true;
			joystick.SetActive (false);
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Records completion of the current level in the MadLevel profile and sets completed for
	/// WaitForAnimation.
	/// </summary>
	void MarkLevelCompleted(){MyAdsManager.Instance.LogError ("gameplay  MarkLevelCompleted ");
		MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
		completed = true;
	}


	/// <summary>
	/// Waits 2 scaled seconds. For a completed level it then tries, in order, an extension's
	/// continuation, the next Level in the group, and the level select screen; an uncompleted level
	/// goes straight to the select screen.
	/// </summary>
	IEnumerator WaitForAnimation()
	{
		yield return new WaitForSeconds(2f);
		if (completed) {

			if (MadLevelManager.MadLevel.hasExtension && MadLevelManager.MadLevel.CanContinue())
			{
				MadLevelManager.MadLevel.Continue();
			}
			else if (MadLevelManager.MadLevel.HasNextInGroup(MadLevelManager.MadLevel.Type.Level))
			{
				MadLevelManager.MadLevel.LoadNextInGroup(MadLevelManager.MadLevel.Type.Level);
			}
			else
			{
				LoadLevelSelectScreen();
			}
		} else {
			LoadLevelSelectScreen();
		}
	}
	
	
	/// <summary>
	/// Prefers a level named MainLevel; otherwise loads the lowest-order level of type Other in the
	/// current group, and logs an error if neither exists.
	/// </summary>
	public void LoadLevelSelectScreen(){MyAdsManager.Instance.LogError ("gameplay  LoadLevelSelectScreen ");
		if (MadLevelManager.MadLevel.activeConfiguration.FindLevelByName("MainLevel") != null)
		{
			MadLevelManager.MadLevel.LoadLevelByName("MainLevel");
			return;
		}
		
		// attempt to load the last group
		
		string groupName = MadLevelManager.MadLevel.currentGroupName;
		MadLevelManager.MadLevelConfiguration.Group group = MadLevelManager.MadLevel.activeConfiguration.FindGroupByName(groupName);
		
		// Where keeps the current group's Other levels, OrderBy sorts them by order, and
		// FirstOrDefault yields null when none match.
		var groupLevel = MadLevelManager.MadLevel.activeConfiguration.levels
			.Where(level => level.groupId == group.id && level.type == MadLevelManager.MadLevel.Type.Other)
				.OrderBy(level=>level.order)
				.FirstOrDefault(); 
		
		if (groupLevel != null)
		{
			MadLevelManager.MadLevel.LoadLevelByName(groupLevel.name);
			return;
		}
		
		Debug.LogError("Cannot found level to get back to :-(");

	

	}

	/// <summary>
	/// Runs on each click of either attack button hooked up in ok, requesting an interstitial under
	/// the intervalattack placement.
	/// </summary>
	void AttackClick()
	{
		MyAdsManager.Instance.ShowAd (MyAdsTypes.Interstitial, "intervalattack");
	}

}
