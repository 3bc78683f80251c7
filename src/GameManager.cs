/*
 * Runs the menu, play, pause and game-over flow of a word game by reading GlobalManager's static
 * flags each frame. Start restores the saved nickname or opens the name prompt, takes
 * WordsManager, UIGameManager, TimeManager and SoundManager from the main camera, and records
 * panel start positions. A panel is shown by alpha or by moving it to the origin, and hidden by
 * moving it back. Update handles Escape, slides panels, then drives WordsManager while playing,
 * shows results on game over, or keeps the menu running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	public int addSum;//当猜对的数值
	/// <summary>
	/// AddScore adds this value as it stands, so it lowers the score only when set negative.
	/// </summary>
	public int reduceSum;//当猜错的数值
	public UILabel mScore;//显示UI
	public int CurrScore=100;//当前分数
	public int FalseNum;//记录猜错的次数
	public int RightNum;//记录猜对的次数
	private int MaxScore;
	private bool isFirstGame=true;
	private WordsManager WM;
	private UIGameManager UIM;
	private TimeManager TM;
	private SoundManager SM;
	private bool isA;
	private bool isB;
	private bool isC;
	private bool isD;
	private bool isE;
	public GameObject mBtn;
	public GameObject mBtnStart;
	public GameObject mUIover;
	public UIPanel mUIstart;
	public UIPanel mUIfinish;
	public UIPanel mUIicon;
	
	public UIPanel mUIYouHui;

	public UIPanel mUIBackIcon;
	public UIPanel mUICASIOlogo;
	public UIPanel mUI1shilogo;
	public GameObject mUIBackBtn;
	public GameObject mUISettingBtn;
	public GameObject mUISettings;
	public GameObject mUIAbout;
	public GameObject mUISureBtn;	
	private Vector3 mBtnLocalPosition;
	private Vector3 mUIoverLocalPosition;
	private Vector3 mSettingsLocalPosition;
	private Vector3 mAboutLocalPosition;
	private  bool isSettings=false;
	private bool isAbout=false;
	private bool isTips=false;

	public bool isShareMenu=false;//是否在分享界面

	
	/// <summary>
	/// Cleared when the guide is dismissed, so the guide shows once per run; it is not written to
	/// PlayerPrefs.
	/// </summary>
	private bool ShowNewYinDao=true;

	public GameObject mBtnPause;
	public GameObject mBtnPauseBack;
	public GameObject mBtnPauseContinue;
	public GameObject mUIPause;
	private Vector3 mPauseLocalPosition;

	public GameObject mBtnKnown;
	public GameObject mUIWenXinTiShi;
	private Vector3 mTipsLocalPosition;

	public GameObject mBtnNickSure;
	public GameObject mBtnNickLater;
	public GameObject mUINickName;
	private Vector3 mUINickLocalPosition;
	private Vector3 mZeroPosition;
	public string mName;
	private bool isNickName = false;
	public UIInput mUIPutName;

	public GameObject mBtnYHQicon;

	public GameObject mUIYouHuiQuan;
	public GameObject mBtnYouHuiQuanKnow;
	private Vector3 mYouHuiQuanLocalPosition;
	private bool isYouHuiQuan = false;
	public UILabel mYHQLabel;
	public UILabel m100CodeLabel1;
	public UILabel m100CodeLabel2;
	public UILabel m50CodeLabel1;
	public UILabel m50CodeLabel2;
	public GameObject mBtnGoUrl;
	public string mCASIOurl = "http://www.store.example/product/s1490.html";

	/// <summary>
	/// True while the guide is up; it blocks pausing and stops the menu branch from moving the
	/// start button back.
	/// </summary>
	public bool isFirstPlay = false;

	public UIPanel mUINewYinDao;
	public GameObject mBtnTouch;
	


	public GameObject myA;
	public GameObject myB;
	public GameObject myC;
	public GameObject myD;
	public GameObject mMoveUI;
	public GameObject mBtnNext;
	public GameObject mBtnLast;
	public SpringPanel mMoveChange; 



	// Use this for initialization
	void Start () 
	{
		// A missing or zero-length saved name counts as a first run and opens the nickname prompt.
		if(PlayerPrefs.HasKey("GameSave") && PlayerPrefs.GetString("GameSave").Length != 0){
			isFirstGame = false;
			mName = PlayerPrefs.GetString("GameSave");
			Debug.Log("isn't first "+mName);
				
		}
		else{
			ShowNickPut();
			Debug.Log("is first");
		}
		mUINickLocalPosition = mUINickName.transform.position;
		mZeroPosition = new Vector3(0,0,0);

		WM=Camera.main.GetComponent<WordsManager>();
		UIM=Camera.main.GetComponent<UIGameManager>();
		TM=Camera.main.GetComponent<TimeManager>();
		SM=Camera.main.GetComponent<SoundManager>();
		StartCoroutine("getCurrType");

		// These positions must be captured before any panel moves, because hiding a panel means
		// sending it back to them.
		mBtnLocalPosition = mBtn.transform.position;
		mUIoverLocalPosition = mUIover.transform.position;
		mSettingsLocalPosition = mUISettings.transform.position;
		mAboutLocalPosition = mUIAbout.transform.position;

		mPauseLocalPosition = mUIPause.transform.position;

		mTipsLocalPosition = mUIWenXinTiShi.transform.position;

		mYouHuiQuanLocalPosition = mUIYouHuiQuan.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		EscBack();
		GameUImove();

		// One branch runs per frame; while paused the empty branch below leaves every word update
		// frozen.
		if(GlobalManager.isStart)
		{
        	 
			mUIstart.alpha = 1;
			mUIfinish.alpha = 0;
			mUIicon.alpha = 0;
			mUIYouHui.alpha = 0;
			
			mUIBackIcon.alpha = 0;
			
			
			// Level 3, 2 and 4 each use their own WordsManager word and colour updates, any other
			// level uses the tip-word set, and all finish with UpdateGameSrc.
			if (GlobalManager.GameLevel == 3) 
			{
				WM.UpdateNewShiCi ();
				WM.UpDateShiCiColor ();	
				WM.UpdateGameSrc();
			}
			else if (GlobalManager.GameLevel == 2) 
			{
				WM.UpdateNewXieHouYu ();
				WM.UpDateXieHouYuColor ();
				WM.UpdateGameSrc();
			}
			else if (GlobalManager.GameLevel == 4) 
			{
				WM.UpdateNewMiMian ();
				WM.UpDateMiMianColor ();
				WM.UpdateGameSrc();
			}
			else
			{
			WM.UpdateNewTipWords ();
			WM.UpDateTipsColor ();
				WM.UpdateGameSrc();
			}
			
		}
		else if(GlobalManager.isPause){
			

		}		
		else 
		{
			if(GlobalManager.isOver)
			{
				// On the share screen the game-over panel is pushed away; otherwise it sits at the
				// origin and the score is handed to UIGameManager.
				if(!isShareMenu)
				{	
					mUIover.transform.position = new Vector3(0, 0, 0);

					UIM.mScore = CurrScore;
					mUIstart.alpha = 0;
					mUIfinish.alpha = 1;
				}
				else if(isShareMenu)
				{
					mUIover.transform.position = mUIoverLocalPosition;
				}		
			}
			else if (GlobalManager.isRestart) 
			{
				// Restart resets score, HUD and timer and rebuilds the round, then sets isStart
				// and clears isRestart so the next frame takes the play branch.
				mUIover.transform.position = mUIoverLocalPosition;
				CurrScore = 100;
				mScore.text = CurrScore.ToString ();
				UIM.ResetScore = 0;
				TM.mTimer = TM.mResetTime;
				WM.ReStartGame ();
				WM.CheckGameState();
				GlobalManager.isStart = true;
				GlobalManager.isRestart = false;
			}
			else
			{
				
				// Handlers are assigned with = every frame, which replaces rather than stacks
				// them, and each is skipped while a dialog that blocks it is open.
				if(!isYouHuiQuan && !isNickName && !isSettings)
				{
					UIEventListener.Get(mBtnYHQicon).onClick = ShowYouHui;
				}
			

				if(!isNickName && !isYouHuiQuan)
				{	
					UIEventListener.Get(mBtn).onClick = GoStart;
					UIEventListener.Get(mUISettingBtn).onClick = GoSettings;
				}
				
					mUIfinish.alpha = 0;
				
				// The start button and icons stay away while the tips panel or the guide is up.
				if(!isTips && !isFirstPlay)
				{
					mBtnStart.transform.position = new Vector3(0, 0, 0);
					mUIicon.alpha = 1;
					mUIYouHui.alpha = 1;
				}
				// The menu resets score and timer every frame, so each round begins from 100 and
				// the reset time.
				mUIover.transform.position = mUIoverLocalPosition;
				CurrScore = 100;
				mScore.text = CurrScore.ToString ();
				UIM.ResetScore = 0;
				TM.mTimer = TM.mResetTime;
			}
		}
	}


	public void PauseGame(GameObject btn){
		// Pausing is refused outside play and during the guide; clearing isStart sends Update to
		// its empty pause branch.
		if(GlobalManager.isStart && !isFirstPlay){
			GlobalManager.isPause = true;
			GlobalManager.isStart = false;

			mUIPause.transform.position = new Vector3(0,0,0);
			UIEventListener.Get(mBtnPauseBack).onClick = PauseBack;
			UIEventListener.Get(mBtnPauseContinue).onClick = PauseBackGame;

		}
	}

	public void PauseBack(GameObject btn){
		if(GlobalManager.isPause){
			// Clearing both flags drops Update into the menu branch, ending the round.
			GlobalManager.isStart = false;
			GlobalManager.isPause = false;

			mUIPause.transform.position = mPauseLocalPosition;
		}
	}

	public void PauseBackGame(GameObject btn){
		if(GlobalManager.isPause){

			UIEventListener.Get(mBtnPause).onClick = PauseGame;
			
			GlobalManager.isStart = true;
			GlobalManager.isPause = false;

			mUIPause.transform.position = mPauseLocalPosition;

		}
	}


	public void ShowTips(GameObject btn){
			// Clearing isTips makes GameUImove slide the tips panel out.
			isTips = false;

			if(ShowNewYinDao){
				mUINewYinDao.alpha = 1;
				isFirstPlay = true;
				// Added with +=, and NewYinDaoDown removes itself, so one tap dismisses the guide
				// and starts play.
				UIEventListener.Get(mBtnTouch).onClick += NewYinDaoDown;
			}
			else{
				GlobalManager.isStart = true;
				WM.CheckGameState ();

				UIEventListener.Get(mBtnPause).onClick = PauseGame;
			}

	}

	public void NewYinDaoDown(GameObject btn){
		UIEventListener.Get(mBtnTouch).onClick -= NewYinDaoDown;
		mUINewYinDao.alpha = 0;
		isFirstPlay = false;
		ShowNewYinDao = false;
		GlobalManager.isStart = true;
		WM.CheckGameState ();
		UIEventListener.Get(mBtnPause).onClick = PauseGame;
	}

	public void ShowYouHui(GameObject btn){
		if(!isSettings && !isNickName && !isAbout){


			// Each saved code key fills its label and hides its placeholder; a missing key leaves
			// the placeholder showing.
			if(PlayerPrefs.HasKey("YHQcode_50_1")){
				string YHQ50Code =PlayerPrefs.GetString("YHQcode_50_1");

				m50CodeLabel1.text = YHQ50Code;
				// A saved code replaces its placeholder: one 50 code and up to two 100 codes are
				// saved.
				myC.SetActive(false);
			}
			if(PlayerPrefs.HasKey("YHQcode_100_1")){
				string YHQ100Code =PlayerPrefs.GetString("YHQcode_100_1");

				m100CodeLabel1.text = YHQ100Code;
				myA.SetActive(false);
			}
			if(PlayerPrefs.HasKey("YHQcode_100_2")){
				m100CodeLabel2.text = PlayerPrefs.GetString("YHQcode_100_2");
				myB.SetActive(false);
			}
				// isYouHuiQuan blocks settings, GoStart and the menu's handler rebinding until
				// YouHuiBack clears it.
				isYouHuiQuan = true;
				mUIYouHuiQuan.transform.position = new Vector3(0,0,0);
		

				UIEventListener.Get(mBtnNext).onClick = NextYouHuiUI;
				UIEventListener.Get(mBtnLast).onClick = LastYouHuiUI;
				UIEventListener.Get(mBtnGoUrl).onClick = GoCASIOweb;
				UIEventListener.Get(mBtnYouHuiQuanKnow).onClick = YouHuiBack;


		}
	}

	public void NextYouHuiUI(GameObject btn){
		// The two pages are local x -1150 here and -280 in LastYouHuiUI.
		mMoveUI.transform.localPosition = new Vector3(-1150,0,0);

	}

	public void LastYouHuiUI(GameObject btn){
		mMoveUI.transform.localPosition = new Vector3(-280,0,0);
	}
	
	public void GoCASIOweb(GameObject btn){
		Application.OpenURL(mCASIOurl);
	}

	public void YouHuiBack(GameObject btn){
		isYouHuiQuan = false;
		mUIYouHuiQuan.transform.position = mYouHuiQuanLocalPosition;
	}




	public void GameUImove(){
		if(isNickName){
			// MoveTowards moves at most Time.deltaTime*10 per frame, so 10 units per second: a
			// panel 5 units away arrives in half a second, then stays put.
			mUINickName.transform.position = Vector3.MoveTowards(mUINickName.transform.position,mZeroPosition,Time.deltaTime*10);
		}
		else{
			mUINickName.transform.position = Vector3.MoveTowards(mUINickName.transform.position,mUINickLocalPosition,Time.deltaTime*10);
		}

			// The tips panel slides in at 15 units per second only while tips are requested with
			// settings and about closed, and slides out at 10.
			if(!isSettings && !isAbout && isTips){
				mUIWenXinTiShi.transform.position = Vector3.MoveTowards(mUIWenXinTiShi.transform.position,mZeroPosition,Time.deltaTime*15);
			}
			else{
				mUIWenXinTiShi.transform.position =  Vector3.MoveTowards(mUIWenXinTiShi.transform.position,mTipsLocalPosition,Time.deltaTime*10);
			}
	}


	public void ShowNickPut(){
		isNickName = true;
		// Both buttons call NickSure, which tells them apart by GameObject name; the handlers are
		// never removed, so a second call would stack them.
		UIEventListener.Get(mBtnNickSure).onClick += NickSure;
		UIEventListener.Get(mBtnNickLater).onClick += NickSure;
	}

	public void NickSure(GameObject btn){
		// Only the sure button saves, and an empty but non-null input is still saved, which Start
		// treats as a first run on the next launch.
		if(btn.name == mBtnNickSure.name && mUIPutName.value != null){
			mName = mUIPutName.value;
			Debug.Log(mName);
			PlayerPrefs.SetString("GameSave", mName);
			PlayerPrefs.Save();
			isNickName = false;
		}
		else{
			isNickName = false;
		}
	}

	public void ShowAboutGame(){
		// isAbout blocks the coupon panel, settings and GoStart, and makes Escape close this panel
		// instead of quitting.
		isAbout = true;
		mUIAbout.transform.position = new Vector3(0,0,0);
		UIEventListener.Get(mUISureBtn).onClick = SureBackMenu;
	}

	public void SureBackMenu(GameObject btn){
		mUIAbout.transform.position = mAboutLocalPosition;
		isAbout = false;
	}

	public void BackMainMenu(GameObject btn)
	{
		// Resets score and timer as the menu branch does, then hides settings, its logos and the
		// icons.
		CurrScore = 100;
		mScore.text = CurrScore.ToString ();
		UIM.ResetScore = 0;
		TM.mTimer = TM.mResetTime;
		isSettings = false;
		mUISettings.transform.position = mSettingsLocalPosition;
		mUIBackIcon.alpha = 0;
		mUICASIOlogo.alpha = 0;
		mUI1shilogo.alpha = 0;
		mUIicon.alpha = 0;
	}

	public void GoSettings(GameObject btn)
	{
		if(!isYouHuiQuan && !isNickName && !isAbout)
		{
		   isSettings = true;
		   UIEventListener.Get(mUIBackBtn).onClick = BackMainMenu;
	   	   mUISettings.transform.position = new Vector3(0,0,0);
		   mUICASIOlogo.alpha = 1;
	       mUI1shilogo.alpha = 1;
		   mUIBackIcon.alpha = 1;
		   mUIicon.alpha = 0;

		}

	}

	public void GoStart(GameObject btn)
	{
		// Setting isTips slides the tips panel in, and its confirm button calls ShowTips to start
		// play; mBtnStart is placed at the position recorded from mBtn in Start.
		if(!isSettings && !isAbout && !isYouHuiQuan){
			
			mUIstart.alpha = 1;
			isTips = true;
			UIEventListener.Get(mBtnKnown).onClick = ShowTips;
			mBtnStart.transform.position = mBtnLocalPosition;
			mUISettings.transform.position = mSettingsLocalPosition;		
			mUIicon.alpha = 0;
			
			mUIYouHui.alpha = 0;

		}
	}

	public void AddScore(bool isNeed)
	{
		
		if (isNeed) 
		{

			// With CurrScore 100 and addSum 10 the score becomes 110 and the HUD shows 10.
			CurrScore += addSum;
			mScore.text = CurrScore.ToString();
			UIM.UpdateHUDText (addSum);
			SM.PlayGameSound(true);
			CountRightNum();
		}
		else
		{
			CurrScore += reduceSum;
			mScore.text = CurrScore.ToString();
			UIM.UpdateHUDText (reduceSum);
			SM.PlayGameSound(false);
			CountFalseNum();
		}
	}
	public void CountRightNum(){
		
			RightNum ++;


	}
	public void CountFalseNum(){
		
			FalseNum++;


	}


 /// <summary>
 /// Escape while playing or paused (closing the pause panel) clears the flags and sets level 1,
 /// which sends Update to the menu branch; on the game-over screen or the menu it quits the app.
 /// </summary>
 public void EscBack()
 {
		if (GlobalManager.isStart)
		{			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				GlobalManager.isOver = false;
				GlobalManager.isStart = false;
				GlobalManager.isRestart = false;
				GlobalManager.GameLevel = 1;
				GlobalManager.PlayerNum = 0;
				
			} 
			
		}
		else if (GlobalManager.isOver)
		{
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				
				Debug.Log ("QUIT");
				
				Application.Quit();
			}		
		}
		else if(GlobalManager.isPause){
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// PauseBack hides the pause panel and clears isPause before the same reset that
				// Escape does in play.
				PauseBack(mBtnPauseBack);

				GlobalManager.isOver = false;
				GlobalManager.isStart = false;
				GlobalManager.isRestart = false;
				GlobalManager.GameLevel = 1;
				GlobalManager.PlayerNum = 0;
				
			} 

		}
		else
		{
			
			// GetKeyDown gives one answer for the whole frame, so one case runs: no open panel
			// quits, an open about panel closes, open settings close without a score reset, and
			// both open do nothing.
			if(Input.GetKeyDown(KeyCode.Escape) && !isSettings && !isAbout)
			{
				
				Debug.Log ("QUIT");
				
				Application.Quit();
				
				
			}
			else if(Input.GetKeyDown(KeyCode.Escape) && !isSettings && isAbout)
			{

				mUIAbout.transform.position = mAboutLocalPosition; 
				isAbout = false;
			}			
			else if(Input.GetKeyDown(KeyCode.Escape) && isSettings && !isAbout)
			{

				isSettings = false;				
				mUISettings.transform.position = mSettingsLocalPosition;
				mUIBackIcon.alpha = 0;
				mUICASIOlogo.alpha = 0;
				mUI1shilogo.alpha = 0;
				mUIicon.alpha = 0;
			}
			else
			{
			}
			
		}
 }

	

	IEnumerator getCurrType()
	{
		yield return new WaitForSeconds(1);
	}

}
