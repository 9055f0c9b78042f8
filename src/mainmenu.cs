/*
 * Runs the main menu. Start requests an interstitial, forces landscape, sets timeScale to 1, hides
 * the rate and exit canvases, and makes the volume button's sprite match the global listener
 * volume. The buttons toggle mute, load the vehicle select scene, open the exit confirmation or
 * quit. Opening the exit canvas disables the four main buttons, and Nopressed or back enables them
 * again, so these calls must come in pairs. Escape goes through ratewind1, which opens the exit
 * confirmation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SIS;

using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{
	public Canvas exitwind;
	public Canvas ratewind;

	public Button playbtn;
		public Button morebtn;
		public Button ratebtn;
		public Button exitbtn;
		public Button volumeBtn;
	public GameObject btn1;


	public AudioClip sound_touch;
	AudioSource audio;
	AudioClip defaultClip;
	public bool adsOff;

	void Start () 
	{
		MyAdsManager.Instance.ShowAd(MyAdsTypes.Interstitial,"intervalmainmenu");
		audio = GetComponent<AudioSource> ();
		audio.volume = 1;
		defaultClip = audio.clip;

		exitwind= exitwind.GetComponent<Canvas>();
		ratewind=ratewind.GetComponent<Canvas>();
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Time.timeScale is global, so setting it to 1 undoes a pause left behind by an earlier
		// scene.
		Time.timeScale =1f;
		volumeBtn = volumeBtn.GetComponent<Button> ();
		// Only the off sprite is set here; at any other volume the button keeps the sprite it was
		// given.
		if (AudioListener.volume == 0f)
			volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
		playbtn = playbtn.GetComponent<Button>();
		morebtn = morebtn.GetComponent<Button>();
		ratebtn = ratebtn.GetComponent<Button>();
		exitbtn = exitbtn.GetComponent<Button>();
		ratewind.enabled = false;
		exitwind.enabled = false;
		if (adsOff) {
			btn1.SetActive (false);
		}
	}

	void Play_ButtonClickSound()
	{
			MyAdsManager.Instance.LogError("mainmenu  Play_ButtonClickSound ");
		AudioSource.PlayClipAtPoint(sound_touch, transform.position);
	}

	IEnumerator waitSeconds() {
		yield return new WaitForSeconds(0.1f);
		audio.clip=defaultClip;
		audio.loop=true;
		audio.Play();
	}

	public void triggerAudio()
	{
		
		
		// Toggles between full mute and full volume. Any level above 0 counts as on, so a volume
		// of 0.5 becomes 0 on the first press.
		if (AudioListener.volume > 0f)
		{
			AudioListener.volume = 0f;
			volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
		}
		else
		{
			AudioListener.volume = 1f;
			volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
		}
	}

	public void play()
	{
			MyAdsManager.Instance.LogError("mainmenu  play ");
		MyAdsManager.Instance.ShowAd(MyAdsTypes.Interstitial,"intervalselectchar");
		SIS.DBManager.isPurchased("no_ads");
		  SceneManager.LoadScene ("InAppurchase");
	}

	public void ratewind1()
	{

			MyAdsManager.Instance.LogError("mainmenu  ratewind1 ");
		ratewind.enabled = false;
		exitwind.enabled = true;
		// Disabling the Button components stops clicks but still draws the buttons behind the exit
		// canvas.
		playbtn.enabled =false;
		exitbtn.enabled =false;
		ratebtn.enabled =false;	
		morebtn.enabled =false;
	}
	public void rateUrl()
	{
		Debug.LogError("$$$$$$$$$$$$$$$$$$$$$  3333333333 ");

		MyAdsManager.Instance.showTips("客服邮箱:support@mail.example");
		Play_ButtonClickSound ();
	}

	public void moregames()
	{
		Application.OpenURL ("https://privacy.example/privacy/privacy_kbdxx.php");
		Play_ButtonClickSound ();
	}

	public void exit()
	{
		exitwind.enabled = true;
		playbtn.enabled =false;
		exitbtn.enabled =false;
		ratebtn.enabled =false;	
		morebtn.enabled =false;
	}

	public void yespressed()
	{
		Play_ButtonClickSound ();
		Application.Quit ();
	}
	public void fbLink(){
		Application.OpenURL ("https://www.facebook.com/lorletor");
	}
	
	public void Nopressed()
	{
		Play_ButtonClickSound ();
		exitwind.enabled = false;
		playbtn.enabled =true;
		exitbtn.enabled =true;
		ratebtn.enabled =true;	
		morebtn.enabled =true;
	}

	public void back()
	{
		Play_ButtonClickSound ();
		exitwind.enabled = false;
		ratewind.enabled = false;
		playbtn.enabled =true;
		exitbtn.enabled =true;
		ratebtn.enabled =true;	
		morebtn.enabled =true;
		
	}

	public void later()
	{
		Play_ButtonClickSound ();
		// Closes the rate canvas and opens the exit canvas without disabling the main buttons,
		// unlike exit and ratewind1.
		ratewind.enabled = false;
		exitwind.enabled = true;
	}

	void Update()
	{
		// GetKeyUp fires once per release, so the exit canvas opens once per press rather than on
		// every frame.
		if(Input.GetKeyUp(KeyCode.Escape)) 
		{
			ratewind1();
		}
	}
}
