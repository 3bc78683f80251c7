/*
 * Drives the in-round HUD and the end-of-round screens. Each frame it slides the tips panel. While
 * a round runs it switches HUD panels by level. After the round it counts the final score up, sets
 * a title and may fetch a coupon code. Panels are shown by moving them to the origin and hidden by
 * moving them back to positions cached in Start. Share buttons capture a screenshot, then hand
 * text and that image to ShareSDK, whose result lands in ShareResultHandler. The isfirst and
 * hadPicture flags limit coupons and screenshots to one per round until a restart or return clears
 * them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using cn.sharesdk.unity3d;

public class UIGameManager : MonoBehaviour
{
	public GameObject mBtnAgain;      
	public GameObject mBtnBack;
	
	public GameObject mBtnShare;
	public GameObject mBtnSina;
	public GameObject mBtnWeiXin;
	public GameObject mBtnQQ;
	public GameObject mBtnRenRen;
	public GameObject mBtnWeiXinPengYou;
	public GameObject mBtnShareAgain;
	public GameObject mShareUI;
	public GameObject mFinishUI;
	public GameObject mBtnShareBack;
	
	/// <summary>
	/// World position captured in Start; putting the panel back here hides it, and the origin shows
	/// it.
	/// </summary>
	private Vector3 mShareLocalPosition;
	public UILabel mFinalScore;
	public UILabel mFinalRange;
	public UILabel mFinalName;
	
	/// <summary>
	/// Target passed to UpdateFinalScore on every frame once the round is over.
	/// </summary>
	public int mScore;
	public int mRightNum;
	public int mFalseNum;
	
	private float mtimer;
	public int ResetScore;
	
	public GameObject mPlayerPoint;
	
	private GameObject mHUDadd;
	private GameObject mHUDreduce;
	
	public UIPanel mtxt1;  
	public UIPanel mtxt2;
	public UIPanel mtxt3;
	public UIPanel mtxt4;
	public UIPanel mtxt5;    
	public UIAnchor mtop;  
	
	public UIPanel m4;  
	public UIPanel m5;  
	
	public UIPanel mNeed;                 // 两侧顶部条
	public UILabel mFive;                 // 牛词5
	
	public GameObject[] mTitle;           // 纸张条幅
	public UILabel mChengHaoBig;          // 大段成话
	public TweenScale mRange; 					  // 帮进度
	public TweenScale mCHB;                   // 帮称号
	private GameManager GM;               // 全局控制
	
	/// <summary>
	/// Anchor y offset read in Start and restored for every level except 1.
	/// </summary>
	private float mTitlePos;              // 顶部条
	
	public UILabel mYouHuiTips;           // 优惠券提示 数
	
	private Vector3 mYouHuiTipsLocalPosition;
	public GameObject mUIYouHuiTips;
	public GameObject mBtnYouhuiShare;
	public GameObject mBtnYouhuiBack;
	public GameObject mBtnYouhuiAgain;
	
	public GameObject mBtnYouhuiquan;
	private Vector3 mYouhuiquanLocalPosition;
	public GameObject mUIYouHuiQuan;
	public GameObject mBtnYouhuiquanBack;
	/// <summary>
	/// True while the coupon panel is open; Again and Share then do nothing, and Back only hides a
	/// shown tips panel.
	/// </summary>
	private bool isYouHuiQuan;
	
	public UILabel mCodeLabel;           // 优惠券code
	
	public UIPanel mUIlogoCaiChengYu;    // 成语180
	public UISprite mUIlogoOther;        // 成语300
	public UISprite mUIYouHuiQuanBG;     // 优惠券底图
	
	/// <summary>
	/// Drives SmoothShowUI: true slides the tips panel in, false slides it back out.
	/// </summary>
	private bool isShowYouHui;
	/// <summary>
	/// Set after a coupon attempt so the attempt is not repeated on every later frame of the same
	/// round.
	/// </summary>
	private bool isfirst;
	/// <summary>
	/// Keeps the end-of-round screenshot to one per round.
	/// </summary>
	private bool hadPicture;
	
	private static string imagePath;
	
	private WordsManager WM;
		
	public UILabel aaaa;
	public UILabel bbbb;
	public UILabel cccc;
	public UILabel dddd;	
	
	public GameObject mBtngoURL;
	
	public GameObject mGoodUI;
	public GameObject mMakeSure;
	private Vector3 mGoodLocalPosition;

	void Start ()
	{			
		// Cached start positions such as this one are what the hide methods move panels back to,
		// so they must be read before any panel is shown.
		mGoodLocalPosition = mGoodUI.transform.position;
		
		mRange.enabled = false;
		mCHB.enabled = false;
		
		// Delays the first count-up step of the final score by 0.1 s.
		mtimer = 0.1f;
		
		// Prefabs that UpdateHUDText spawns for +20 and -5.
		mHUDadd = Resources.Load ("+20") as GameObject;
		mHUDreduce = Resources.Load ("-5") as GameObject;
		
		// = replaces any handler already on each listener, so running this wiring again does not
		// stack calls.
		UIEventListener.Get (mBtnAgain).onClick = AgainMenu;
		UIEventListener.Get (mBtnBack).onClick = BackMenu;
		UIEventListener.Get (mBtnShare).onClick = ShareMenu;
		UIEventListener.Get (mBtnShareAgain).onClick = ShareAgain;
		
		UIEventListener.Get (mBtnSina).onClick = SinaShare;
		UIEventListener.Get (mBtnWeiXin).onClick = WeiXinShare;
		UIEventListener.Get (mBtnQQ).onClick = QQShare;
		UIEventListener.Get (mBtnRenRen).onClick = RenRenShare;
		UIEventListener.Get (mBtnWeiXinPengYou).onClick = WeiXinFriendsShare;

		mTitlePos = mtop.relativeOffset.y;
		
		GM = Camera.main.GetComponent<GameManager> ();
		
		mShareLocalPosition = mShareUI.transform.position;
		
		mYouHuiTipsLocalPosition = mUIYouHuiTips.transform.position;
		mYouhuiquanLocalPosition = mUIYouHuiQuan.transform.position;
		
		WM = Camera.main.GetComponent<WordsManager> ();
		
		// Names the scene object that native share results are delivered to.
		ShareSDK.setCallbackObjectName ("Main Camera");
		ShareSDK.open ("api20");
		
        // Each platform gets its key table before any share is attempted.
        Hashtable sina = new Hashtable();
        sina.Add("app_key", "YOUR_SINA_APP_KEY");
        sina.Add("app_secret", "YOUR_SINA_APP_SECRET");
        sina.Add("redirect_uri", "http://www.sharesdk.cn");
        ShareSDK.setPlatformConfig(PlatformType.SinaWeibo, sina);
		
		Hashtable wx = new Hashtable ();
		wx.Add ("app_id", "YOUR_WECHAT_APP_ID");
		ShareSDK.setPlatformConfig (PlatformType.WeChatTimeline, wx);
		
		Hashtable pyq = new Hashtable ();
		pyq.Add ("app_id", "YOUR_WECHAT_APP_ID");
		ShareSDK.setPlatformConfig (PlatformType.WeChatSession, pyq);
		
		Hashtable rr = new Hashtable ();
		rr.Add ("app_key", "YOUR_RENREN_APP_KEY");
		rr.Add ("secret_key", "YOUR_RENREN_SECRET_KEY");
		rr.Add ("app_id", "YOUR_RENREN_APP_ID");
		ShareSDK.setPlatformConfig (PlatformType.Renren, rr);
		
		Hashtable qq = new Hashtable ();
		qq.Add ("app_id", "YOUR_QQ_APP_ID");
		ShareSDK.setPlatformConfig (PlatformType.QQ, qq);
	}
  
	void Update ()
	{
		
		// Runs every frame, whatever the state, so the tips panel keeps sliding toward its target.
		SmoothShowUI ();
		
		if (GlobalManager.isOver) {
			// Called every frame while the round is over; it advances the count-up, and the lines
			// below hide every level HUD panel.
			UpdateFinalScore (mScore);
			m4.alpha = 0;                  
			m5.alpha = 0;
			mNeed.alpha = 0;
			
			mtxt1.alpha = 0;           
			mtxt2.alpha = 0;
			mtxt3.alpha = 0;
			mtxt4.alpha = 0;
			mtxt5.alpha = 0;
			
			mUIlogoCaiChengYu.alpha = 0;
			
		} else if (GlobalManager.isStart) {
			ChangeTitle ();
			
			mNeed.alpha = 1;              
			
			// Held disabled and rewound throughout the round, so they play from the start when
			// UpdateFinalChengHao enables them.
			mRange.enabled = false;
			mRange.Reset ();
			mCHB.enabled = false;
			mCHB.Reset ();
		} else if (GlobalManager.isPause) {
			
		}
		
	}
	
	IEnumerator MyScreenShot ()
	{
        // The 0.8 s wait gives the capture time to be written before the share panel appears.
        Application.CaptureScreenshot("DORDARIO.png");
        yield return new WaitForSeconds(0.8f);

		Debug.Log ("Share png");

		GM.isShareMenu = true;
		
		mShareUI.transform.position = new Vector3 (0, 0, 0);
		
		// The back button is wired only once the panel is shown.
		UIEventListener.Get (mBtnShareBack).onClick = ShareBack;

		// ----youhiu code-----
		isShowYouHui = false;
	}
	
	public void SinaShare (GameObject btn)
	{
			// Each platform handler hides the share panel, clears GM.isShareMenu and sends the
			// same text; only the platform differs, and results arrive in ShareResultHandler.
			mShareUI.transform.position = mShareLocalPosition;
			GM.isShareMenu = false;
		
			UIGameManager.TryShareMessage(PlatformType.SinaWeibo, "时下学生中最热门的学词好游戏“文科小英童”火爆下载中，博古通今等你来刷新纪录，还有优惠奖励噢！", ShareResultHandler);
	}
	
	public void WeiXinShare (GameObject btn)
	{
			GM.isShareMenu = false;
		
			mShareUI.transform.position = mShareLocalPosition;
			
			UIGameManager.TryShareMessage (PlatformType.WeChatTimeline, "时下学生中最热门的学词好游戏“文科小英童”火爆下载中，博古通今等你来刷新纪录，还有优惠奖励噢！", ShareResultHandler);
	}
	
	public void WeiXinFriendsShare (GameObject btn)
	{
			GM.isShareMenu = false;
		
			mShareUI.transform.position = mShareLocalPosition;
			
			UIGameManager.TryShareMessage (PlatformType.WeChatSession, "时下学生中最热门的学词好游戏“文科小英童”火爆下载中，博古通今等你来刷新纪录，还有优惠奖励噢！", ShareResultHandler);
	}
	
	public void QQShare (GameObject btn)
	{
			GM.isShareMenu = false;
		
			mShareUI.transform.position = mShareLocalPosition;
			
			UIGameManager.TryShareMessage (PlatformType.QQ, "时下学生中最热门的学词好游戏“文科小英童”火爆下载中，博古通今等你来刷新纪录，还有优惠奖励噢！", ShareResultHandler);
	}
	
	public void RenRenShare (GameObject btn)
	{
			GM.isShareMenu = false;
		
			mShareUI.transform.position = mShareLocalPosition;
			
			UIGameManager.TryShareMessage (PlatformType.Renren, "时下学生中最热门的学词好游戏“文科小英童”火爆下载中，博古通今等你来刷新纪录，还有优惠奖励噢！", ShareResultHandler);
	}
	
	public void ShareMenu (GameObject btn)
	{
			// Ignored while the coupon panel is open.
			if (!isYouHuiQuan) {			
				Debug.Log ("Share");
				Debug.Log (Application.dataPath);
				StartCoroutine (MyScreenShot ());
			}
	}
	
	//分享中返回
	public void ShareBack (GameObject btn)
	{
		GM.isShareMenu = false;
		mShareUI.transform.position = mShareLocalPosition;
	}
	
	//分享界面返回重新开始
	public void ShareAgain (GameObject btn)
	{
		// Unlike AgainMenu, this is not blocked by the coupon panel, and it hides the share panel
		// rather than the tips panel.
		isShowYouHui = false;
		mShareUI.transform.position = mShareLocalPosition;
		
		GM.isShareMenu = false;
		
		GlobalManager.isOver = false;
		GlobalManager.isRestart = true;
		
		// Clearing these lets the next round take a new screenshot and try for a coupon again.
		isfirst = false;
		hadPicture = false;
	}
	
	
	public void AgainMenu (GameObject btn)
	{
		if (!isYouHuiQuan) {
			Debug.Log ("again");
			isShowYouHui = false;
			mUIYouHuiTips.transform.position = mYouHuiTipsLocalPosition;
			GlobalManager.isOver = false;
			GlobalManager.isRestart = true;
		
			isfirst = false;
			hadPicture = false;
		}
	}
	
	public void BackMenu (GameObject btn)
	{
		// A first press while the tips panel is up only slides it away; a second press returns to
		// the about screen.
		if (isShowYouHui) {
			isShowYouHui = false;
		} else if (!isYouHuiQuan) {
			GlobalManager.isOver = false;
			GlobalManager.isRestart = false;
		
			// Going back resets the level to 1 and the ranking count to 0 before GM.ShowAboutGame
			// runs.
			GlobalManager.GameLevel = 1;
			GlobalManager.PlayerNum = 0;

			GM.ShowAboutGame ();
							
			isfirst = false;
			hadPicture = false;
		}
	}
	
	// ------youhui code-------
	public void SmoothShowUI ()
	{
		if (isShowYouHui) {
			// MoveTowards covers 15 units per second without overshooting, e.g. a panel 30 units
			// away arrives in 2 s.
			mUIYouHuiTips.transform.position = Vector3.MoveTowards (mUIYouHuiTips.transform.position, new Vector3 (0, 0, 0), Time.deltaTime * 15);
		} else {
			mUIYouHuiTips.transform.position = Vector3.MoveTowards (mUIYouHuiTips.transform.position, mYouHuiTipsLocalPosition, Time.deltaTime * 15);
		}
		
	}
	
	public void ShowYouHuiTips (int score)
	{
		isShowYouHui = true;
		mYouHuiTips.text = "您的分数：" + score;
		
		// Buttons are not rewired while the coupon panel is open.
		if (!isYouHuiQuan) {			
			UIEventListener.Get (mBtnYouhuiquan).onClick = ShowYouHuiQuan;
			UIEventListener.Get (mBtnYouhuiShare).onClick = ShareMenu;
			UIEventListener.Get (mBtnYouhuiBack).onClick = BackMenu;
			UIEventListener.Get (mBtnYouhuiAgain).onClick = AgainMenu;
		}
		
	}

	public void ShowYouHuiQuan (GameObject btn)
	{
		// Setting this blocks Again and Share until BackYouHuitips clears it.
		isYouHuiQuan = true;
		isShowYouHui = false;
		UIEventListener.Get (mBtngoURL).onClick = GOURL;
		UIEventListener.Get (mBtnYouhuiquanBack).onClick = BackYouHuitips;
		mUIYouHuiQuan.transform.position = new Vector3 (0, 0, 0);
	}
	
	public void GOURL (GameObject btn)
	{
		Application.OpenURL ("http://www.store.example/product/s1490.html");
	}
	
	public void BackYouHuitips (GameObject btn)
	{
		mUIYouHuiQuan.transform.position = mYouhuiquanLocalPosition;
		isYouHuiQuan = false;
	}
	// -----结束界面分数-----
	
	public void BeforeUpdateScore ()
	{
		int PassNum = 0;
	
		// The score is 80 per right answer, plus 50 more if right >= wrong, else 25 more: 6 right
		// and 4 wrong give 480 + 300 = 780; 3 right and 5 wrong give 240 + 75 = 315.
		PassNum += mRightNum * 80;
		if (mRightNum >= mFalseNum) {
			PassNum += mRightNum * 50;
			UpdateFinalScore (PassNum);
		} else if (mFalseNum > mRightNum) {
			PassNum += mRightNum * 25;
			UpdateFinalScore (PassNum);
		} else {
			UpdateFinalScore (PassNum);
		}
	}
	
	public void UpdateFinalScore (int target)
	{
		// Steps the shown score up by 50 every 0.05 s. The clamp below snaps it to target, so one
		// that is not a multiple of 50 still ends exactly.
		mtimer -= Time.deltaTime;
		if (mtimer <= 0)
			if (ResetScore < target) {
				ResetScore += 50;
				mFinalScore.text = ResetScore.ToString ();
				mtimer = 0.05f;
			}

		// ----优惠券----)))
		if (mScore >= 700) {
			mChengHaoBig.text = "博古通今";
		} else if (mScore < 700 && mScore >= 500) {
			mChengHaoBig.text = "饱读诗书";
		} else {
			mChengHaoBig.text = "文房新宝";
		}
		
		// Once reached, this runs every frame and starts a new UpdateFinalChengHao each time;
		// hadPicture keeps the capture to one.
		if (ResetScore >= target) {
			ResetScore = target;
			mFinalScore.text = ResetScore.ToString ();
			StartCoroutine(UpdateFinalChengHao ());
			// A coupon is tried only while a network connection is reported and only once per
			// round: 700 and up tries the 100 tier, 500 to 699 tries the 50 tier.
			if ( (ResetScore >= 700) && (!isfirst) && ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) )) {				
				Save100YHQCode ();
				
				isfirst = true;
			} else if ((ResetScore >= 500) && (!isfirst) && ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork))) {				
				Save50YHQCode ();
				isfirst = true;
			} 
			
		}
	}
	
	public void Save50YHQCode ()
	{
		// Once a 50-tier code is saved in PlayerPrefs, later qualifying rounds show ShowGood's
		// panel instead of fetching another.
		if (!PlayerPrefs.HasKey ("YHQcode_50_1")) {
			DordarioService service = new DordarioService ();
			string str50 = service.GetPromoCode ("50");
						
			// An empty reply shows nothing and saves nothing.
			if (str50.Length != 0) {
				mUIYouHuiQuanBG.spriteName = "50code";
				mCodeLabel.text = str50;
				PlayerPrefs.SetString ("YHQcode_50_1", str50);
				PlayerPrefs.Save ();
				
				ShowYouHuiTips (ResetScore);
			}
		} else {		
			ShowGood ();
		}
	}
	
	public void ShowGood ()
	{
		// Shows the panel by moving it to the origin; DownGood moves it back.
		mGoodUI.transform.position = new Vector3 (0, 0, 0);
		UIEventListener.Get (mMakeSure).onClick = DownGood;
	}
	
	public void DownGood (GameObject btn)
	{
		mGoodUI.transform.position = mGoodLocalPosition;	
	}
	
	public void Save100YHQCode ()
	{
		// Two 100-tier codes can be stored, under _1 and then _2; once both are saved, or when a
		// fetch comes back empty, it falls back to the 50 tier.
		if (!PlayerPrefs.HasKey ("YHQcode_100_1")) {
			DordarioService service = new DordarioService ();
			string str100 = service.GetPromoCode ("100");
			
			if (str100.Length != 0) {
				mUIYouHuiQuanBG.spriteName = "100code";
				mCodeLabel.text = str100;
				
				PlayerPrefs.SetString ("YHQcode_100_1", str100);
				PlayerPrefs.Save ();
				
				ShowYouHuiTips (ResetScore);
				
			} else {
				Save50YHQCode ();
			}
			
		} else if (!PlayerPrefs.HasKey ("YHQcode_100_2")) {
			DordarioService service = new DordarioService ();
			string str100 = service.GetPromoCode ("100");
			
			if (str100.Length != 0) {
				mUIYouHuiQuanBG.spriteName = "100code";
				mCodeLabel.text = str100;
				
				PlayerPrefs.SetString ("YHQcode_100_2", str100);
				PlayerPrefs.Save ();
				
				ShowYouHuiTips (ResetScore);
			} else {
				Save50YHQCode ();
			}
		} else {			
			Save50YHQCode ();
		}
	}
	
	/*************   end    *********************/
	
	
	
	public void UpdateOthers ()
	{
	}
	
	public void UpdateHUDText (int n)
	{
		
		// Only 20 and -5 spawn a pop-up at mPlayerPoint; other values do nothing.
		switch (n) {
		case 20:
			Instantiate (mHUDadd, mPlayerPoint.transform.position, mPlayerPoint.transform.rotation);
			break;
		case -5:
			Instantiate (mHUDreduce, mPlayerPoint.transform.position, mPlayerPoint.transform.rotation);
			break;
		}
	}
	
	public void ChangeTitle ()
	{
		// Each level picks the logo sprite, which text panels show and the top anchor offset.
		if (GlobalManager.isStart) {
			if (GlobalManager.GameLevel == 1) {
				mUIlogoCaiChengYu.alpha = 1;
				mUIlogoOther.spriteName = "JieChengYu";		// change
				
				m5.alpha = 0;                  
				m4.alpha = 1;
				
				mtxt1.alpha = 1;           
				mtxt2.alpha = 1;
				mtxt3.alpha = 1;
				mtxt4.alpha = 1;
				mtxt5.alpha = 0;
				mFive.text = string.Empty;
				
				// Only level 1 uses a fixed anchor offset; the other levels restore mTitlePos.
				mtop.relativeOffset.y = -0.12f;
				mtop.relativeOffset.x = 0.005f;
				
				// The sprite set above is replaced here by one chosen from WM.LevelCount.
				if (WM.LevelCount == 1) {
					mUIlogoCaiChengYu.alpha = 1;
					mUIlogoOther.spriteName = "ChengYuJieZi";			// change
				}else{
					mUIlogoCaiChengYu.alpha = 1;
					mUIlogoOther.spriteName = "ChengYuTianKong";	// change
				}
				
			} else if (GlobalManager.GameLevel == 2) {
				// Levels 2 and 4 leave m4 and m5 at whatever alpha they last had.
				mUIlogoOther.spriteName = "DaXieHouYu";  
				mUIlogoCaiChengYu.alpha = 1;
				
				mtop.relativeOffset.y = mTitlePos;
				mtop.relativeOffset.x = 0.005f;
				
				mtxt1.alpha = 1;                
				mtxt2.alpha = 1;
				mtxt3.alpha = 1;
				mtxt4.alpha = 1;
				mtxt5.alpha = 0;
				mFive.text = string.Empty;
				
			} else if (GlobalManager.GameLevel == 4) {
				
				
				mUIlogoOther.spriteName = "logo2";  
				mUIlogoCaiChengYu.alpha = 1;
				
				mtop.relativeOffset.y = mTitlePos;
				mtop.relativeOffset.x = 0.005f;
				
				mtxt1.alpha = 1;                
				mtxt2.alpha = 1;
				mtxt3.alpha = 1;
				mtxt4.alpha = 1;
				mtxt5.alpha = 0;
				mFive.text = string.Empty;
				mUIlogoCaiChengYu.alpha = 1;
				
			} else {
				
				
				// Level 3, and any level other than 1, 2 and 4, shows the fifth text panel and m5.
				mUIlogoOther.spriteName = "CaiShiJu";
				mUIlogoCaiChengYu.alpha = 1;
				
				
				mtop.relativeOffset.y = mTitlePos;
				mtop.relativeOffset.x = -0.02f;
				
				m5.alpha = 1;
				m4.alpha = 0;
				mtxt1.alpha = 1;                
				mtxt2.alpha = 1;
				mtxt3.alpha = 1;
				mtxt4.alpha = 1;
				mtxt5.alpha = 1;
			}
		}
		
	}

	IEnumerator UpdateFinalChengHao ()
	{		
		// The capture waits 1.5 s after the tweens start, so the title animation has run when the
		// screenshot is taken.
		mRange.enabled = true;
		mCHB.enabled = true;
		
		yield return new WaitForSeconds (1.5f);
		
        // Same file name under persistentDataPath that TryShareMessage attaches.
        imagePath = Application.persistentDataPath + "/DORDARIO.png";
        if (!hadPicture)
        {
        Debug.Log("jie tu 1");
        Application.CaptureScreenshot("DORDARIO.png");
        hadPicture = true;
        }
	}
	
	void ShareResultHandler (ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
	{
		// Results are printed and written to the debug labels: aaaa on success, bbbb on failure,
		// dddd on cancel.
		if (state == ResponseState.Success) {
			print ("分享成功");
			print (MiniJSON.jsonEncode (shareInfo));
			
			string shareMessage = MiniJSON.jsonEncode (shareInfo);
			aaaa.text = shareMessage + "ok";
		} else if (state == ResponseState.Fail) {
			print ("分享失败");
			print ("fail! error code = " + error [ "error_code"] + "; error msg = " + error [ "error_msg"]);
			bbbb.text = "fail! error code = " + error ["error_code"].ToString () + "; error msg = " + error ["error_msg"].ToString ();
		} else if (state == ResponseState.Cancel) {
			print ("cancel !");
			dddd.text ="cancel !";
		}
	}
	
	void AuthResultHandler (ResponseState state, PlatformType type, Hashtable error)
	{
		// On failure, the error code and message go to cccc.
		if (state == ResponseState.Success) {
			print ("success !");
		} else if (state == ResponseState.Fail) {
			print ("fail! error code = " + error [ "error_code"] + "; error msg = " + error [ "error_msg"]);
			cccc.text = "fail! error code = " + error ["error_code"] + "; error msg = " + error ["error_msg"];
		}
	}
	
	
	public static void TryShareMessage (PlatformType type, string text,ShareResultEvent ShareResultHandler)
	{
		// Content keys hold the text, the screenshot path, the title, the link, and the Image
		// content type as a numeric string.
		Hashtable content = new Hashtable ();
		content [ "content"] = text;
		content ["image"] = Application.persistentDataPath + "/DORDARIO.png";	
		content ["title"] = "文科小英童";
		content ["url"] = "http://www.store.example/product/s1490.html";
		content ["type"] = System.Convert.ToString ((int)ContentType.Image);          
		ShareSDK.shareContent (type, content, ShareResultHandler);
	}
	

}
