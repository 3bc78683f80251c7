/*
 * Runs a character-collecting word game. It loads four text tables through ReadText, splits each
 * answer into single-character strings, and shows the current target on NGUI labels, some slots as
 * "?". It also spawns word prefabs for the player to collect. CheckGameState must run first: it
 * loads the prefabs, draws the entry ids and fills the arrays. After that, per-frame callers use
 * UpdateGameSrc to spawn, checkTrueOrFalse to mark slots found, the Up*Color methods to reveal
 * found slots, and the UpdateNew* methods to start ChangeGameLevel once every slot flag is set.
 * GlobalManager.GameLevel moves through 1, then 4, then 2, then 3.
 */
using UnityEngine;
using System.Collections;


public class WordsManager : MonoBehaviour {

	/// <summary>
	/// SpwanWordsRandom indexes points 0 to 5, so at least six are needed; even and odd indices
	/// form two alternating rows.
	/// </summary>
	public  Transform[] mSpawnPoints;

	// 文字逻辑

	public enum MyHideWords{
		/// <summary>
		/// getShowWords hides no slot for None, the slot at index myHide for hideOne, and slots 1
		/// and 2 for hideTwo.
		/// </summary>
		None,
		hideOne,
		hideTwo,
		hideThree,
		hideAll
	}
	
	/// <summary>
	/// Selects which flat character array getAllWords copies into mWords: levelA keeps the entries
	/// read with TextName, levelB uses mXieWords, levelC mShiWords and levelD mMiWords.
	/// </summary>
	public enum MyLevelType{
		levelA,
		levelB,
		levelC,
		levelD
	}
	private string TipWordsLast;
	private string TipWords;
	/// <summary>
	/// Index of the current entry in the level's table; its answer characters sit at TipRandom*4 in
	/// the four-slot arrays and at TipRandom*5 in mShiWords.
	/// </summary>
	public int TipRandom;
	/// <summary>
	/// Holds, per shown slot, the flat index TipRandom*stride+i of that character.
	/// </summary>
	private int[] mTAG;
	/// <summary>
	/// mXieTips4 and mXieTips5 show a four- or five-character prompt; getShowWords picks by the
	/// prompt's length. mTips holds one label per answer slot.
	/// </summary>
	public UILabel[] mXieTips4;
	public UILabel[] mTips;
	public UILabel[] mShiCiTips;
	public UILabel[] mXieTips5;
	/// <summary>
	/// Column names passed to ReadText.GetDataByIdAndName; XieLastName and XieNextName are also
	/// used to read the MiMian table.
	/// </summary>
	public string TextName ="idioms";
	public string XieLastName="last";
	public string XieNextName="next";
	public string ShiLastName="last";
	public string ShiNextName="next";
	/// <summary>
	/// Entries drawn per game. It sizes mNumbers and allWords, mFalseWords at 2 per entry and
	/// mWords at 4 per entry, and it is split into per-round bands in getShowWords.
	/// </summary>
	public int WordNumbers = 10;
	
	/// <summary>
	/// Exclusive upper bound for ids from getRandoms, which yields 1 to MaxNumbers-1, so it must
	/// exceed WordNumbers.
	/// </summary>
	public int MaxNumbers =30;

	public MyHideWords myHideWords;
	public MyLevelType myLevelType;
	/// <summary>
	/// Hidden slot index for hideOne rounds, re-rolled to 1 or 2 in UpdateNewTipWords;
	/// getFalseWords also reads it to pick one of two decoy characters.
	/// </summary>
	public int myHide=2;
	/// <summary>
	/// Solved flags for answer slots 0 to 4; isE only matters in GameLevel 3, whose answers have
	/// five slots.
	/// </summary>
	private bool isA=false;
	private bool isB=false;
	private bool isC=false;
	private bool isD=false;
	private bool isE=false;
		

	// 文字

	
	private bool isOne=false;
	

	/// <summary>
	/// Flat index of the last answer character handed out by a getNeed* method.
	/// </summary>
	public int NeedWordID;
	/// <summary>
	/// Single-character strings of the current answer, compared against picked words in
	/// checkTrueOrFalse.
	/// </summary>
	public string[] showWords;
	/// <summary>
	/// Flat character array for the active level: four per entry in levelA, rebuilt from mXieWords,
	/// mShiWords or mMiWords for the other levels.
	/// </summary>
	public string[] mWords;
	
	/// <summary>
	/// The two characters after the first four of each levelA entry, stored at 2n and 2n+1.
	/// </summary>
	public string[] mFalseWords;
	
	public string[] allWords;
	
	/// <summary>
	/// Sorted distinct row ids for levelA entries, set in CheckGameState from getRandoms.
	/// </summary>
	public int[] mNumbers;
	
	public string[] allXieNext;
	
	/// <summary>
	/// Filled with 1 to 20 in Start so getAllWords reads table rows 1 to 20; mMiMianNum and mShiNum
	/// work the same with 10 and 18.
	/// </summary>
	public int[] mXieNum;
	
	/// <summary>
	/// Four characters per entry at stride 4, so 80 covers 20 entries.
	/// </summary>
	public string[] mXieWords;
	
	public string[] allXieLast;
	
	public string[] showXieHouYu;
	
	public string[] allMiMianNext;
	
	public int[] mMiMianNum;
	
	public string[] mMiWords;
	
	public string[] allMiMianLast;
	
	public string[] showMiMian;
	
	public string[] allShiNext;
	
	public int[] mShiNum;
	
	/// <summary>
	/// Five characters per entry at stride 5, so 90 covers 18 entries.
	/// </summary>
	public string[] mShiWords;
	
	public string[] allShiLast;
	public string[] showShiCi;
	
	private int mLastNum;
	
	private int mLastChengYu;
	
	private int mLastXieHouYu;
	
	private int mLastShiCi;
	
	private int mLastMiMian;
	
	

	/// <summary>
	/// Seconds until the next spawn wave. The first wave comes after 1s and later waves after 2.5s,
	/// and a correct pick or a finished answer holds it at 2.0.
	/// </summary>
	private float mtimer=1f;
	
	/// <summary>
	/// Shared countdown so the UpdateNew* methods test for completion only every 0.5s.
	/// </summary>
	private float ColdDown=.5f;
	
	private GameObject mSingleWord;
	
	private GameObject mMixWord;
	
	private GameObject mRightWord;
	
	public UIPanel mChengYu;
	
	public UIPanel mXieHouYu;
	
	/// <summary>
	/// Stage inside GameLevel 1: 1 shows all slots, 2 uses hideOne, 3 uses hideTwo. It stays 3
	/// afterwards, which the GameLevel 4 and 2 branches of ChangeGameLevel require.
	/// </summary>
	public int LevelCount = 1;
	/// <summary>
	/// Each Level?Count counts rounds played in one stage and is reset to 1 when the stage moves
	/// on; getShowWords also uses it to choose the entry band.
	/// </summary>
	private int LevelACount =1;
	
	public int LevelAMaxCount =3;
	
	
	private int LevelBCount=1;
	
	public int  LevelBMaxCount = 3;
	
	private int LevelCCount=1;
	
	public int LevelCMaxCount = 3;
	
	private int LevelDCount=1;
	
	public int LevelDMaxCount = 3;
	
	private int LevelECount=1;
	
	public int LevelEMaxCount = 3;
	
	private int LevelFCount=1;
	
	public int LevelFMaxCount = 3;
	
	private  bool ishide=false;

	/// <summary>
	/// TimeManager on the main camera; ChangeGameLevel calls ResetGameTime on each GameLevel
	/// change.
	/// </summary>
	private TimeManager TM;

	/// <summary>
	/// Random offset 1 to 4 for levelD; the entry index is mMiMianR+LevelDCount, so with
	/// LevelDMaxCount 3 the highest is 4+3=7, inside the 10 MiMian entries.
	/// </summary>
	private int mMiMianR;

	/// <summary>
	/// Cursor for the fixed order in which getNeed* methods hand out needed answer slots. It is
	/// shared by the four- and five-slot methods and starts at a random 0 to 5.
	/// </summary>
	private int mNextSlot=1;
	
	
	
	
	/// <summary>
	/// Allocates the per-table arrays and id lists; the word arrays are filled later by
	/// getAllWords.
	/// </summary>
	void Start(){
		myLevelType = MyLevelType.levelA;
		
		myHideWords=MyHideWords.None;
		TM=Camera.main.GetComponent<TimeManager>() ;
		
		mNumbers = new int[WordNumbers];
		allWords = new string[WordNumbers];
		
		mFalseWords = new string[WordNumbers * 2];
		
		mXieNum = new int[20];
		allXieNext = new string[20];
		allXieLast = new string[20];
		mXieWords = new string[80];
		
		mMiMianNum = new int[10];
		allMiMianNext = new string[10];
		allMiMianLast = new string[10];
		mMiWords = new string[40];
		
		mShiNum = new int[18];
		allShiNext = new string[18];
		allShiLast = new string[18];
		mShiWords = new string[90];
		// Integer Random.Range excludes its upper bound, giving 1 to 4 here and 0 to 5 for
		// mNextSlot.
		mMiMianR=Random.Range(1,5);
		mNextSlot= Random.Range(0,6);
		
		
		
		for(int i = 0;i<mXieNum.Length;i++)
		{
			mXieNum[i]=i+1;
		}
		for(int j=0;j<mShiNum.Length;j++)
		{
			mShiNum[j]=j+1;
		}
		for(int k=0;k<mMiMianNum.Length;k++)
		{
			mMiMianNum[k]=k+1;
		}
		
	}
	
	
	
	void Update(){
		
	}
	/// <summary>
	/// Waits 0.5s, then either plays another round in the current stage or moves to the next stage
	/// or GameLevel. Each branch resets the slot flags before getShowWords. With LevelAMaxCount 3,
	/// two completions raise LevelACount to 3, and the third moves to hideOne with LevelCount 2.
	/// </summary>
	IEnumerator ChangeGameLevel(){
		
		yield return new WaitForSeconds(.5f);
		if(GlobalManager.GameLevel==1){
			
			if(LevelCount==1){
				
				if(LevelACount<LevelAMaxCount){
					
					
					LevelACount++;
					
					GlobalManager.GameLevel=1;
					
					
					myLevelType = MyLevelType.levelA;
					
					myHideWords = MyHideWords.None;
					
					
					
					isA=false;
					
					isB=false;
					
					isC=false;
					
					isD=false;
					
					getShowWords();
					
				}else{
					
					GlobalManager.GameLevel=1;
					myLevelType = MyLevelType.levelA;
					
					myHideWords=MyHideWords.hideOne;
					
					
					
					// Pre-marks the shown slots so only the one hidden by hideOne stays open:
					// myHide 2 leaves isC false, otherwise isB.
					if(myHide==2){
					isC=false;
					isA=true;
					isB=true;
					isD=true;
					}else{
					isB=false;
					isC=true;
					isA=true;
					isD=true;
					}
					getShowWords();
					LevelCount=2;
					LevelACount=1;
				}
				
				
			}else if(LevelCount==2){
				
				
				if(LevelBCount<LevelBMaxCount){
					
					
					LevelBCount++;
					
					
					GlobalManager.GameLevel=1;
					
					
					myLevelType = MyLevelType.levelA;
					
					myHideWords = MyHideWords.hideOne;
					
					
					if(myHide==2){
					isC=false;
					isA=true;
					isB=true;
					isD=true;
					}else{
					isB=false;
					isC=true;
					isA=true;
					isD=true;
					}
					
					
					getShowWords();
					
					LevelCount=2;
					
				}else{
					
					GlobalManager.GameLevel=1;
					
					myLevelType = MyLevelType.levelA;
					
					myHideWords = MyHideWords.hideTwo;
					
					
					
					// hideTwo hides slots 1 and 2, so only isB and isC remain to be found.
					isA=true;
					isB=false;
					isC=false;
					isD=true;
					
					getShowWords();
					LevelCount=3;
					
					LevelBCount=1;
					
				}
				
				
			}else if(LevelCount==3){
				
				
				if(LevelCCount<LevelCMaxCount){
					
					
					LevelCCount++;
					
					
					
					
					myLevelType = MyLevelType.levelA;
					
					myHideWords = MyHideWords.hideTwo;
					
					
					isA=true;
					isB=false;
					isC=false;
					isD=true;
					
					// getAllWords must run before getShowWords whenever myLevelType may have
					// changed, because it rebuilds mWords for that type.
					getAllWords();
					
					getShowWords();
					
					
				}else{
					
					// Moves from the idiom stages to GameLevel 4, played with levelD data.
					TM.ResetGameTime(4);
					
					
					
					GlobalManager.GameLevel=4;
					
					
					myLevelType = MyLevelType.levelD;
					
					myHideWords = MyHideWords.None;
					
					
					isA=false;
					
					isB=false;
					
					isC=false;
					
					isD=false;
					
					getAllWords();
					
					getShowWords();
					
					
					
					LevelCCount=1;
					
				}
				
				
				
			}
			
		}
		else if(GlobalManager.GameLevel==4&&LevelCount==3){
			// After LevelDMaxCount rounds in GameLevel 4, play moves to GameLevel 2 with levelB
			// data.
			if(LevelDCount<LevelDMaxCount){
				
				LevelDCount++;
				
				
				myLevelType = MyLevelType.levelD;
				
				myHideWords = MyHideWords.None;
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				getAllWords();
				
				getShowWords();
				
				
			}else{
				TM.ResetGameTime(2);
				
				GlobalManager.GameLevel=2;
				
				
				myLevelType = MyLevelType.levelB;
				
				myHideWords = MyHideWords.None;
				
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				getAllWords();
				
				getShowWords();
				
				
				LevelDCount=1;
				
				
				
			}
			
			
			
		}
		else if(GlobalManager.GameLevel==2&&LevelCount==3){
			
			
			// After LevelEMaxCount rounds in GameLevel 2, play moves to GameLevel 3 with levelC
			// data, whose answers have five slots.
			if(LevelECount<LevelEMaxCount){
				
				
				
				LevelECount++;
				
				
				
				myLevelType = MyLevelType.levelB;
				
				
				
				myHideWords = MyHideWords.None;
				
				
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				getAllWords();
				
				
				
				getShowWords();
				
				
				
			}else{
				
				TM.ResetGameTime(3);
				
				
				
				GlobalManager.GameLevel=3;
				
				
				myLevelType = MyLevelType.levelC;
				
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				isE=false;
				
				
				
				getAllWords();
				
				
				getShowWords();
				
				
				LevelECount=1;
				
				
				
			}
			
			
			
		}
		else{
			
			// Reached for GameLevel 3. After LevelFMaxCount rounds it sets TimeManager.mTimer to 0
			// instead of starting another round.
			if(LevelFCount<LevelFMaxCount){
				
				
				
				LevelFCount++;
				
				
				
				myLevelType = MyLevelType.levelC;
				
				
				
				myHideWords = MyHideWords.None;
				
				
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				isE=false;
				
				
				
				getAllWords();
				
				
				
				getShowWords();
				
				
			}else{
				
				
				LevelFCount=1;
				
				
				TM.mTimer=0;
				
				
			}
			
			
			
		
		}
		
		
		
	}
	
	/// <summary>
	/// Sets all six round counters back to 1; the stage itself is held in LevelCount.
	/// </summary>
	public void ResetLevelCount(){
		
		
		LevelACount=1;
		
		
		
		LevelBCount=1;
		
		
		
		LevelCCount=1;
		
		
		
		LevelDCount=1;
		
		
		
		LevelECount=1;
		
		
		
		LevelFCount=1;
	}
	
	/// <summary>
	/// Clears all five solved flags, so UpdateGameSrc starts spawning again.
	/// </summary>
	public void ReStartGame(){
		
		
		isA=false;
		
		isB=false;
		
		isC=false;
		
		isD=false;
		
		isE=false;
	}
	
	/// <summary>
	/// Starts a game. It loads the three word prefabs, resets stage, counters and flags, hides both
	/// prompt panels, draws new levelA ids, then builds the arrays and shows the first target.
	/// mNumbers must be set before getAllWords, and getAllWords must run before getShowWords.
	/// </summary>
	public void CheckGameState(){
		
		mSingleWord = Resources.Load("words")as GameObject;
		
		mMixWord = Resources.Load("wordsFalse")as GameObject;
		
		mRightWord = Resources.Load("wordsRight")as GameObject;
		
		print("start game");
		GlobalManager.GameLevel=1;
		
		myLevelType = MyLevelType.levelA;
		
		
		
		myHideWords = MyHideWords.None;
		
		
		
		
		
		LevelCount=1;
		
		
		ResetLevelCount();
		
		mXieHouYu.alpha=0;
		
		mChengYu.alpha=0;
		
		
		ReStartGame();
		
		
		mMiMianR=Random.Range(1,5);
		
		
		
		mNumbers = getRandoms(WordNumbers,MaxNumbers);
		getAllWords();
		
		
		getShowWords();
	
	}
	
	/// <summary>
	/// Called every frame; spawns waves while any slot needed by the current level is unsolved.
	/// Once all are solved it pins mtimer at 2.0, so no wave falls until ChangeGameLevel clears the
	/// flags.
	/// </summary>
	public void UpdateGameSrc(){
		
		if(GlobalManager.isPause){
			
			return;
		}
		
		if(GlobalManager.GameLevel==3){
			if(!isA||!isB||!isC||!isD||!isE){
				SpwanWordsRandom();
			}else{
				mtimer=2.0f;
			}
		}
		else{
			
			if(!isA||!isB||!isC||!isD){
				SpwanWordsRandom();
			}else{
				
				mtimer=2.0f;
			}
		}
		
	}
	
	
	
	public void UpdateNewTipWords(){
		
		if(GlobalManager.isPause){
			
			return;
		}
		
		
		
		ColdDown-=Time.deltaTime;
		
		if(ColdDown<0){
			
			
			
			// Only levelA uses this check. Setting at least one flag false before starting the
			// coroutine keeps the next 0.5s check from starting ChangeGameLevel a second time
			// during its wait. The myHide rolled here is the one ChangeGameLevel and getShowWords
			// then use.
			if(isA&&isB&&isC&&isD&&myLevelType==MyLevelType.levelA){
				
				
				// Integer Random.Range(1,3) yields 1 or 2.
				myHide=Random.Range(1,3);
				
				
				if(myHide==2&&myHideWords==MyHideWords.hideOne){
					
					isA=true;
					isB=true;
					isC=false;
					isD=true;
				}else if(myHideWords==MyHideWords.hideOne&&myHide==1){
					
					
					isA=true;
					isB=false;
					isC=true;
					isD=true;
					
					
				}else{
					
					
					isA=false;
					
					isB=false;
					
					isC=false;
					
					isD=false;
				}
				
				
				StartCoroutine( ChangeGameLevel());
				
			}
			
			
			ColdDown=.5f;
			
			
		}
		
		
	}
	
	
	
	/// <summary>
	/// Clears the flags before starting ChangeGameLevel so the next check cannot start it again;
	/// UpdateNewMiMian does the same.
	/// </summary>
	public void UpdateNewXieHouYu(){
		
		if(GlobalManager.isPause){
			
			return;
		}
		
		
		ColdDown-=Time.deltaTime;
		
		if(ColdDown<0){
			
			
			
			if(isA&&isB&&isC&&isD){
				
				
				
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				
				StartCoroutine( ChangeGameLevel());
				
			}
			
			
			ColdDown=.5f;
			
			
		}
		
		
	}
	
	
	
	
	public void UpdateNewMiMian(){
		
		
		if(GlobalManager.isPause){
			
			return;
		}
		
		
		ColdDown-=Time.deltaTime;
		
		if(ColdDown<0){
			
			
			if(isA&&isB&&isC&&isD){
				
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				
				StartCoroutine(ChangeGameLevel());
				
				
				
			}
			
			
			ColdDown=.5f;
			
			
		}
		
	}
	
	
	public void UpdateNewShiCi(){
		
		if(GlobalManager.isPause){
			
			return;
		}
		
		ColdDown-=Time.deltaTime;
		
		if(ColdDown<0){
			
			// GameLevel 3 answers have five slots, so isE must also be set.
			if(isA&&isB&&isC&&isD&&isE){
				
				isA=false;
				
				isB=false;
				
				isC=false;
				
				isD=false;
				
				isE=false;
				
				StartCoroutine(ChangeGameLevel());
				
				
			}
			
			
			ColdDown=.5f;
			
			
		}
		
	}
	
	
	/// <summary>
	/// Reveals solved slots in GameLevel 3 by writing the character at stride 5 and turning the
	/// label black; mWords holds a copy of mShiWords in levelC.
	/// </summary>
	public void UpDateShiCiColor(){
		
		if(GlobalManager.GameLevel==3)
			
		{
			
			if(isA){
				mTips[0].text=mWords[TipRandom*5];
				mTips[0].color=new Color(0,0,0);
				
			}
			
			
			
			
			if(isB){
				
				
				mTips[1].text=mWords[TipRandom*5+1];
				
				mTips[1].color=new Color(0,0,0);
			}
			
			
			
			if(isC){
				
				
				mTips[2].text=mWords[TipRandom*5+2];
				
				
				mTips[2].color=new Color(0,0,0);
			}
			
			
			
			
			
			if(isD){
				
				mTips[3].text=mWords[TipRandom*5+3];
				
				
				mTips[3].color=new Color(0,0,0);
			}
			
			
			if(isE){
				
				mTips[4].text=mWords[TipRandom*5+4];
				
				
				mTips[4].color=new Color(0,0,0);
			}
			
			
		}
		
		
	}
	
	
	/// <summary>
	/// Same reveal for GameLevel 2, reading mXieWords at stride 4.
	/// </summary>
	public void UpDateXieHouYuColor(){
		
		
		if(GlobalManager.GameLevel==2){
			
			
			
			if(isA){
				
				
				mTips[0].text=mXieWords[TipRandom*4];
				
				
				mTips[0].color=new Color(0,0,0);
			}
			
			
			if(isB){
				
				
				mTips[1].text=mXieWords[TipRandom*4+1];
				
				
				mTips[1].color=new Color(0,0,0);
			}
			
			
			
			
			
			if(isC){
				
				mTips[2].text=mXieWords[TipRandom*4+2];
				
				
				mTips[2].color=new Color(0,0,0);
			}
			
			
			
			
			if(isD){
				
				mTips[3].text=mXieWords[TipRandom*4+3];
				
				
				mTips[3].color=new Color(0,0,0);
			}
			
			
			
		}
		
		
	}
	
	
	
	/// <summary>
	/// Same reveal for GameLevel 4, reading mMiWords at stride 4.
	/// </summary>
	public void UpDateMiMianColor(){
		
		
		if(GlobalManager.GameLevel==4){
			
			
			if(isA){
				
				mTips[0].text=mMiWords[TipRandom*4];
				
				
				mTips[0].color=new Color(0,0,0);
			}
			
			
			
			if(isB){
				
				
				mTips[1].text=mMiWords[TipRandom*4+1];
				
				
				mTips[1].color=new Color(0,0,0);
			}
			
			
			
			
			
			if(isC){
				mTips[2].text=mMiWords[TipRandom*4+2];
				
				
				mTips[2].color=new Color(0,0,0);
			}
			
			
			
			
			if(isD){
				
				
				mTips[3].text=mMiWords[TipRandom*4+3];
				
				
				mTips[3].color=new Color(0,0,0);
			}
			
		}
		
	}
	
	
	
	public void UpDateTipsColor(){
		
		
		if(GlobalManager.GameLevel==1){
			if(isA){
				
				// With no hidden slot the character is already shown, so only the colour changes;
				// otherwise the "?" is replaced by the character.
				if(myHideWords==MyHideWords.None){
					mTips[0].color=new Color(0,0,0);
				}else{
					
					mTips[0].text=mWords[TipRandom*4];
					
					
					mTips[0].color=new Color(0,0,0);
				}
				
				
			}
			
			
			if(isB){
				if(myHideWords==MyHideWords.None){
					mTips[1].color=new Color(0,0,0);
				}else{
					mTips[1].text=mWords[TipRandom*4+1];
					
					
					mTips[1].color=new Color(0,0,0);
				}
				
				
			}
			
			
			
			if(isC){
				if(myHideWords==MyHideWords.None){
					mTips[2].color=new Color(0,0,0);
				}else{
					
					mTips[2].text=mWords[TipRandom*4+2];
					
					
					mTips[2].color=new Color(0,0,0);
				}
				
				
			}
			
			
			
			if(isD){
				if(myHideWords==MyHideWords.None){
					mTips[3].color=new Color(0,0,0);
				}else{
					
					mTips[3].text=mWords[TipRandom*4+3];
					
					
					mTips[3].color=new Color(0,0,0);
				}
				
				
			}	
		}
		
		
		
		
	}
	
	
	
	/// <summary>
	/// Every 2.5s spawns a wave: two plain words, one right word and, in GameLevel 1, one mixed
	/// word. They use different spawn points, and the rows swap each wave.
	/// </summary>
	public void SpwanWordsRandom(){
		if(GlobalManager.isPause){
			
			return;
		}
		mtimer-=Time.deltaTime;
		
		
		if(mtimer<=0){
			
			
			
			if(isOne){
				
				
				int ss = Random.Range(0,2);
				// ss 0 puts plain words at points 0 and 2, and ss 1 at 2 and 4; the right word
				// takes odd point 1, 3 or 5.
				for(int i=0+ss;i<2+ss;i++){
					
					Instantiate(mSingleWord,mSpawnPoints[2*i].transform.position,mSpawnPoints[2*i].transform.rotation);
				}
				
				
				int r =Random.Range(0,100);
				
				int m=Random.Range(0,3);
				Instantiate(mRightWord,mSpawnPoints[2*m+1].transform.position,mSpawnPoints[2*m+1].transform.rotation);
				
				
				
				if(GlobalManager.GameLevel==1){
					
					// The mixed word takes the even point the plain words left free: 0 when ss is
					// 1, 4 when ss is 0.
					if(ss==1){
						Instantiate(mMixWord,mSpawnPoints[0].transform.position,mSpawnPoints[0].transform.rotation);
					}else if(ss==0){
						Instantiate(mMixWord,mSpawnPoints[4].transform.position,mSpawnPoints[4].transform.rotation);
					}
					
				}
				
				isOne=false;
				
				
			}else{
				
				int ss = Random.Range(0,2);
				// Mirror of the other branch: plain words on odd points 1 and 3 or 3 and 5, the
				// right word on even point 0, 2 or 4, the mixed word on the free odd point.
				for(int i=0+ss;i<2+ss;i++){
					
					Instantiate(mSingleWord,mSpawnPoints[2*i+1].transform.position,mSpawnPoints[2*i].transform.rotation);
				}
				
				
				int r =Random.Range(0,100);
				
				int m=Random.Range(0,3);
				Instantiate(mRightWord,mSpawnPoints[2*m].transform.position,mSpawnPoints[2*m].transform.rotation);
				
				if(GlobalManager.GameLevel==1){
					
					if(ss==1){
						Instantiate(mMixWord,mSpawnPoints[1].transform.position,mSpawnPoints[1].transform.rotation);
					}else if(ss==0){
						Instantiate(mMixWord,mSpawnPoints[5].transform.position,mSpawnPoints[1].transform.rotation);
					}
					
				}
				isOne=true;
				
				
				
				
			}
			
			
			mtimer=2.5f;
			
		}
		
	}
	
	
	
	
	/// <summary>
	/// For levelA it reads all four tables and packs every entry into flat character arrays. For
	/// the other types it copies one of those packed arrays into mWords. So a levelA call must come
	/// before any other type is used.
	/// </summary>
	public void getAllWords(){
		
		if(myLevelType==MyLevelType.levelA){
			
			ReadText mReadText = new ReadText();
			mReadText.ReadLocalAsset();
			
			for(int i = 0;i<WordNumbers;i++){
				
				allWords[i] = mReadText.GetDataByIdAndName(mNumbers[i], TextName);
				
				
				
				
			}
			
			
			
			
			ReadText mReadText2 = new ReadText();
			
			mReadText2.ReadXieHouYu();
			
			
			for(int i=0;i<mXieNum.Length;i++){
				
				allXieLast[i]=mReadText2.GetDataByIdAndName(mXieNum[i],XieLastName);
				
				allXieNext[i]=mReadText2.GetDataByIdAndName(mXieNum[i],XieNextName);
				
				
			}
			
			
			for(int n =0;n<allXieNext.Length;n++){
				
				// Entry n's characters go to mXieWords[4n] onward; for example entry 2 of four
				// characters fills indices 8 to 11.
				for(int j=0+ 4*n;j<allXieNext[n].Length+4*n;j++){
					mXieWords[j]=allXieNext[n].Substring(j-4*n,1);
				}
			}
			
			
			
			ReadText mReadText3 = new ReadText();
			
			mReadText3.ReadShiCi();
			
			
			for(int i=0;i<mShiNum.Length;i++){
				
				allShiLast[i]=mReadText3.GetDataByIdAndName(mShiNum[i],ShiLastName);
				
				allShiNext[i]=mReadText3.GetDataByIdAndName(mShiNum[i],ShiNextName);
			}
			
			for(int n =0;n<allShiNext.Length;n++){
				
				for(int j=0+ 5*n;j<allShiNext[n].Length+5*n;j++){
					mShiWords[j]=allShiNext[n].Substring(j-5*n,1);
					
				}
			}
			
			
			ReadText mReadText4 = new ReadText();
			
			mReadText4.ReadMiMian();
			
			for(int i=0;i<mMiMianNum.Length;i++){
				
				allMiMianLast[i]=mReadText4.GetDataByIdAndName(mMiMianNum[i],XieLastName);
				
				allMiMianNext[i]=mReadText4.GetDataByIdAndName(mMiMianNum[i],XieNextName);
			}
			
			for(int n =0;n<allMiMianNext.Length;n++){
				
				for(int j=0+ 4*n;j<allMiMianNext[n].Length+4*n;j++){
					mMiWords[j]=allMiMianNext[n].Substring(j-4*n,1);
				}
			}
			
			
			mWords = new string[WordNumbers*4];
			for(int n =0;n<allWords.Length;n++){
				
				// The first Length-2 characters of each entry go to mWords at stride 4, and
				// characters from index 4 go to mFalseWords at stride 2. A six-character entry n
				// fills mWords[4n..4n+3] and mFalseWords[2n], [2n+1].
				for(int j=0+ 4*n;j<allWords[n].Length-2+4*n;j++){
					mWords[j]=allWords[n].Substring(j-4*n,1);
				}
				for(int j=0+ 2*n;j<allWords[n].Length-4+ 2*n;j++){
					mFalseWords[j]=allWords[n].Substring(j-2*n+4,1);
				}
			}
			
			
		}
		else if(myLevelType==MyLevelType.levelB)
		{
			//xiehouyu
			
			mWords=new string[mXieWords.Length];
			
			
			for(int i=0;i<mXieWords.Length;i++){
				mWords[i]=mXieWords[i];
			}
			
		}else if(myLevelType==MyLevelType.levelC){
			//shici
			
			
			mWords = new string[mShiWords.Length];
			
			
			for(int i=0;i<mShiWords.Length;i++){
				mWords[i]=mShiWords[i];
			}
			
		}else if(myLevelType==MyLevelType.levelD){
			
			//mimian
			
			mWords = new string[mMiWords.Length];
			
			
			for(int i=0;i<mMiWords.Length;i++){
				mWords[i]=mMiWords[i];
			}
			
		}
		
		
		
	}
	
	
	/// <summary>
	/// Picks the current entry from the active table, fills showWords with its characters and sets
	/// the slot labels. The answer slots show white text or "?" until revealed.
	/// </summary>
	public void getShowWords(){
		
		if(myLevelType==MyLevelType.levelA){
			if(myHideWords==MyHideWords.None){
				
				// Splits the entries into LevelAMaxCount bands by integer division. With
				// WordNumbers 10 and a max of 3, LevelACount 1, 2 and 3 pick from 0..2, 3..5 and
				// 6..8, so entry 9 is never chosen here.
				TipRandom = Random.Range((LevelACount-1)*(WordNumbers/ LevelAMaxCount),WordNumbers/ LevelAMaxCount*LevelACount);
				
				
				TipWords = allWords[TipRandom];
				showWords = new string[TipWords.Length];
				mTAG =new int[TipWords.Length];
				
				// Length-2 limits the slots to the first four characters, matching the mWords
				// packing.
				for(int i = 0;i<TipWords.Length - 2;i++){
					
					showWords[i]= TipWords.Substring(i,1);
					mTips[i].text = showWords[i];
					mTips[i].color=new Color(1,1,1);
					
					mTAG[i]=TipRandom*4+i;
					
				}
				
			}else if(myHideWords==MyHideWords.hideOne){
				
				TipRandom = Random.Range((LevelBCount-1)*(WordNumbers/LevelBMaxCount),WordNumbers/LevelBMaxCount*LevelBCount);
				
				
				TipWords = allWords[TipRandom];
				showWords = new string[TipWords.Length];
				mTAG=new int[TipWords.Length];
				for(int i = 0;i<TipWords.Length - 2;i++){
					
					showWords[i]= TipWords.Substring(i,1);
					if(i!=myHide){
						mTips[i].text = showWords[i];
						mTips[i].color=new Color(1,1,1);
						
						mTAG[i]=TipRandom*4+i;
					}else{
						
						mTips[i].text ="?";
						
						
						mTips[i].color=new Color(1,1,1);
						
						
						
					}
					
					
					
				}
			}else if(myHideWords==MyHideWords.hideTwo){
				
				TipRandom = Random.Range((LevelCCount-1)*(WordNumbers/LevelCMaxCount),WordNumbers/LevelCMaxCount*LevelCCount);
				
				
				TipWords = allWords[TipRandom];
				showWords = new string[TipWords.Length];
				mTAG=new int[TipWords.Length];
				for(int i = 0;i<TipWords.Length - 2;i++){
					
					showWords[i]= TipWords.Substring(i,1);
					if(i!=2&&i!=1){
						mTips[i].text = showWords[i];
						mTips[i].color=new Color(1,1,1);
						
						
						mTAG[i]=TipRandom*4+i;
					}else{
						
						mTips[i].text ="?";
						
						mTips[i].color=new Color(1,1,1);
						
						
					}
					
					
					
				}
				
			}else if(myHideWords == MyHideWords.hideThree){
				
				
			}else if(myHideWords == MyHideWords.hideAll){
				
				
			}
			
			
			
		}
		else if(myLevelType==MyLevelType.levelB)
		{
			
			// 20/3 is 6, so rounds 1 to 3 pick from entries 0..5, 6..11 and 12..17.
			TipRandom = Random.Range((LevelECount-1)*(20/LevelEMaxCount),20/LevelEMaxCount*LevelECount);
			
			
			TipWordsLast = allXieLast[TipRandom];
			
			TipWords = allXieNext[TipRandom];
			
			showWords = new string[TipWords.Length];
			
			showXieHouYu=new string[TipWordsLast.Length];
			
			
			mTAG=new int[TipWordsLast.Length];
			
			for(int i=0;i<TipWordsLast.Length;i++){
				
				// A five-character prompt shows the mXieHouYu panel with mXieTips5; any other
				// length shows mChengYu with mXieTips4.
				if(TipWordsLast.Length==5){
					mXieHouYu.alpha=1;
					
					mChengYu.alpha=0;
					
					
					
					
					
					showXieHouYu[i]=TipWordsLast.Substring(i,1);
					
					mXieTips5[i].text=showXieHouYu[i];
				}else{
					
					mXieHouYu.alpha=0;
					
					mChengYu.alpha=1;
					
					
					
					
					
					showXieHouYu[i]=TipWordsLast.Substring(i,1);
					
					mXieTips4[i].text=showXieHouYu[i];
				}
				
				
				
				
			}
			
			
			
			for(int i = 0;i<TipWords.Length;i++){
				
				showWords[i]= TipWords.Substring(i,1);
				mTips[i].text = showWords[i];
				// The character is overwritten with "?", so every answer slot starts hidden in
				// this level.
				mTips[i].text ="?";
				
				
				
				
				mTips[i].color=new Color(1,1,1);
				
				mTAG[i]=TipRandom*4+i;
				
			}
		}
		else if(myLevelType==MyLevelType.levelC){
			
			// 18/3 is 6, giving bands 0..5, 6..11 and 12..17 for rounds 1 to 3.
			TipRandom = Random.Range((LevelFCount-1)*(18/LevelFMaxCount),18/LevelFMaxCount*LevelFCount);
			
			
			TipWordsLast = allShiLast[TipRandom];
			
			TipWords = allShiNext[TipRandom];
			
			showWords = new string[TipWords.Length];
			
			showShiCi=new string[TipWordsLast.Length];
			
			
			mTAG=new int[TipWordsLast.Length];
			
			for(int i=0;i<TipWordsLast.Length;i++){
				
				
				if(TipWordsLast.Length==5){
					mXieHouYu.alpha=1;
					
					mChengYu.alpha=0;
					
					
					
					
					
					showShiCi[i]=TipWordsLast.Substring(i,1);
					
					mXieTips5[i].text=showShiCi[i];
				}else{
					
					mXieHouYu.alpha=0;
					
					mChengYu.alpha=1;
					
					
					
					
					
					showShiCi[i]=TipWordsLast.Substring(i,1);
					
					mXieTips4[i].text=showShiCi[i];
				}
				
				
			}
			
			
			for(int i = 0;i<TipWords.Length;i++){
				
				showWords[i]= TipWords.Substring(i,1);
				
				mTips[i].text = "?";
				
				
				mTips[i].color=new Color(1,1,1);
				
				mTAG[i]=TipRandom*5+i;
				
			}
			
			
			
		}
		else if(myLevelType==MyLevelType.levelD){
			
			// The entry is not re-drawn per round: with mMiMianR 3, rounds 1 to 3 use entries 4, 5
			// and 6.
			TipRandom =mMiMianR+LevelDCount;
			
			
			TipWordsLast = allMiMianLast[TipRandom];
			
			TipWords = allMiMianNext[TipRandom];
			
			showWords = new string[TipWords.Length];
			
			showMiMian=new string[TipWordsLast.Length];
			
			mTAG=new int[TipWordsLast.Length];
			
			for(int i=0;i<TipWordsLast.Length;i++){
				
				
				if(TipWordsLast.Length==5){
					mXieHouYu.alpha=1;
					
					mChengYu.alpha=0;
					
					
					
					
					
					showMiMian[i]=TipWordsLast.Substring(i,1);
					
					mXieTips5[i].text=showMiMian[i];
				}else{
					
					mXieHouYu.alpha=0;
					
					mChengYu.alpha=1;
					
					
					
					
					
					showMiMian[i]=TipWordsLast.Substring(i,1);
					
					mXieTips4[i].text=showMiMian[i];
				}
			}
			
			
			for(int i = 0;i<TipWords.Length;i++){
				
				showWords[i]= TipWords.Substring(i,1);
				mTips[i].text = showWords[i];
				
				mTips[i].text = "?";
				
				
				
				
				
				mTips[i].color=new Color(1,1,1);
				
				
				
				mTAG[i]=TipRandom*4+i;
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Marks the first unsolved slot whose character equals inword and returns true, checking slots
	/// in order, so a repeated character fills the earlier slot first. Returns false when nothing
	/// unsolved matches. Outside GameLevel 3 a hit also resets mtimer to 2.0, delaying the next
	/// wave.
	/// </summary>
	public bool checkTrueOrFalse(string inword){
		
		
		
		if(GlobalManager.GameLevel!=3){
			if(inword==showWords[0]&&!isA){
				isA=true;
				
				mtimer=2.0f;
				return true;
				
			}
			
			if(inword==showWords[1]&&!isB){
				isB=true;
				mtimer=2.0f;
				return true;
				
			}
			
			if(inword==showWords[2]&&!isC){
				isC=true;
				mtimer=2.0f;
				
				
				return true;
			}
			
			
			if(inword==showWords[3]&&!isD){
				isD=true;
				mtimer=2.0f;
				
				return true;
			}
			return false;
		}else{
			if(inword==showWords[0]&&!isA){
				isA=true;
				
				return true;
				
			}
			
			if(inword==showWords[1]&&!isB){
				isB=true;
				return true;
				
			}
			
			if(inword==showWords[2]&&!isC){
				isC=true;
				
				
				return true;
			}
			
			
			
			if(inword==showWords[3]&&!isD){
				isD=true;
				return true;
			}
			
			
			
			if(inword==showWords[4]&&!isE){
				isE=true;
				return true;
			}
			
			
			return false;
		}
		
	}
	
	/// <summary>
	/// Returns one of the current entry's two decoy characters. With TipRandom 4, myHide 2 gives
	/// mFalseWords[9] and any other value gives mFalseWords[8].
	/// </summary>
	public string getFalseWords(){
		
		
		int filse = Random.Range(0,2);
		
		
		if(myHide == 2){
			
			return mFalseWords[TipRandom*2+1];
		}
		
		else{
			return mFalseWords[TipRandom*2];
		}
		
	}
	
	
	/// <summary>
	/// Returns a needed answer character when isNeed is true, otherwise a filler from mWords.
	/// Hidden rounds choose the needed slot at random, and rounds with no hidden slot follow the
	/// mNextSlot cycle.
	/// </summary>
	public string getNeedWords(bool isNeed,int wordID){
		
		
		if(myHideWords==MyHideWords.None){
			
			ishide=false;
		}else{
			
			ishide=true;
		}
		
		
		if(ishide){
			if(isNeed){
				
				
				GlobalManager.hasNeed=true;
				// r is 0 to 119, so r<=120 always holds. Bands 91+, 61 to 90, 31 to 60 and 0 to 30
				// favour slots 0 to 3 when unsolved. The other terms pick the only open slot once
				// three are solved, for example isB, isC and isD set with isA clear gives slot 0
				// for any r.
				int r = Random.Range(0,120);
				
				if(90<r&&r<=120&&!isA||(isB&&isC&&isD&&!isA)||(90<r&&r<=120&&!isA&&!isB)||(90<r&&r<=120&&!isA&&!isC)||(90<r&&r<=120&&!isA&&!isD)){
					
					
					string feedback = mWords[TipRandom*4];
					
					NeedWordID=TipRandom*4+0;
					
					return feedback;
				}
				
				if(60<r&&r<=90&&!isB||(!isB&&isC&&isD&&isA)||(50<r&&!isA&&!isB)||(50<r&&!isB&&!isC)||(50<r&&!isB&&!isD)){
					
					
					string feedback = mWords[TipRandom*4+1];
					
					NeedWordID=TipRandom*4+1;
					
					return feedback;
				}
				
				if(30<r&&r<=60&&!isC||(isB&&!isC&&isD&&isA)||(r<=50&&!isA&&!isC)||(r<=50&&!isB&&!isC)||(r<=50&&!isC&&!isD)){
					
					
					string feedback = mWords[TipRandom*4+2];
					
					NeedWordID=TipRandom*4+2;
					
					return feedback;
				}
				if(r<=30&&!isD||(isB&&isC&&!isD&&isA)||(r<=30&&!isA&&!isD)||(r<=30&&!isB&&!isD)||(r<=30&&!isC&&!isD)){
					
					
					string feedback = mWords[TipRandom*4+3];
					
					NeedWordID=TipRandom*4+3;
					
					return feedback;
				}
				
				// No condition matched, so the caller's wordID is returned and NeedWordID keeps
				// its earlier value.
				return mWords[wordID];
			}
			else{
				
				// A non-needed request that lands on a current answer slot is redirected to
				// TipRandom*3 (4 for the first idiom), so a filler word is not one of the answer's own
				// slots.
				if(wordID!=TipRandom*4&&wordID!=TipRandom*4+1&&wordID!=TipRandom*4+2&&wordID!=TipRandom*4+3){
					
					return mWords[wordID];
				}else{
					
					// With TipRandom 5 the redirect reads mWords[15], the last character of entry
					// 3, outside the current slots 20 to 23.
					return mWords[TipRandom==0?4:TipRandom*3];
				}
				
			}
			
		}else{
			
			if(isNeed){
				GlobalManager.hasNeed=true;
				
				// Cycles mNextSlot through 1→3→4→2→1, so consecutive needed words walk the slots
				// in the order 0,2,3,1. mNextSlot starts random 0..5; values outside 1..3 take the
				// last branch first.
				if(mNextSlot==1){
					string feedback = mWords[TipRandom*4];
					
					NeedWordID=TipRandom*4+0;
					mNextSlot=3;
					return feedback;
				}else if(mNextSlot==2){
					string feedback = mWords[TipRandom*4+1];
					
					NeedWordID=TipRandom*4+1;
					mNextSlot=1;
					return feedback;
				}else if(mNextSlot==3){
					string feedback = mWords[TipRandom*4+2];
					
					NeedWordID=TipRandom*4+2;
					mNextSlot=4;
					return feedback;
				}else{
					string feedback = mWords[TipRandom*4+3];
					
					NeedWordID=TipRandom*4+3;
					mNextSlot=2;
					return feedback;
				}
				
				
			}else{
				
				if(wordID!=TipRandom*4&&wordID!=TipRandom*4+1&&wordID!=TipRandom*4+2&&wordID!=TipRandom*4+3){
					
					return mWords[wordID];
				}else{
					
					return mWords[TipRandom==0?4:TipRandom*3];
				}
				
			}
			
		}
		
	}
	
	
	public string getNeedShiCi(bool isNeed,int wordID){
		
		
		
		if(isNeed){
			GlobalManager.hasNeed=true;
			
			// Five-slot cycle 1→3→5→4→2→1. If mNextSlot is 0 or above 5 on entry, no branch
			// matches and the word at wordID is returned unchanged.
			if(mNextSlot==1){
				string feedback = mShiWords[TipRandom*5];
				
				NeedWordID=TipRandom*5+0;
				mNextSlot=3;
				
				
				return feedback;
			}else if(mNextSlot==2){
				
				
				string feedback = mShiWords[TipRandom*5+1];
				
				NeedWordID=TipRandom*5+1;
				mNextSlot=1;
				return feedback;
			}else if(mNextSlot==3){
				
				
				string feedback = mShiWords[TipRandom*5+2];
				
				NeedWordID=TipRandom*5+2;
				mNextSlot=5;
				
				return feedback;
			}else if(mNextSlot==4){
				
				
				string feedback = mShiWords[TipRandom*5+3];
				
				NeedWordID=TipRandom*5+3;
				mNextSlot=2;
				return feedback;
			}else if(mNextSlot==5){
				
				
				string feedback = mShiWords[TipRandom*5+4];
				
				NeedWordID=TipRandom*5+4;
				
				mNextSlot=4;
				
				return feedback;
			}
			
			
			
			return mShiWords[wordID];
		}
		else{
			
			
			if(wordID!=TipRandom*5&&wordID!=TipRandom*5+1&&wordID!=TipRandom*5+2&&wordID!=TipRandom*5+3&&wordID!=TipRandom*5+4){
				
				return mShiWords[wordID];
			}else{
				
				// The redirect uses stride 5: TipRandom 0 reads index 5, the start of entry 1, and
				// TipRandom 3 reads index 9.
				return mShiWords[TipRandom==0?5:TipRandom*3];
			}
			
			
		}
		
	}
	
	
	/// <summary>
	/// Same four-slot cycle as getNeedWords over mXieWords. A value of 0 or 5 left in mNextSlot,
	/// such as 5 from getNeedShiCi, takes the last branch and rejoins the cycle at 2.
	/// </summary>
	public string getNeedXieHouYu(bool isNeed,int wordID){
		
		
		
		
		if(isNeed){
			GlobalManager.hasNeed=true;
			
			if(mNextSlot==1){
				string feedback = mXieWords[TipRandom*4];
				
				NeedWordID=TipRandom*4+0;
				
				mNextSlot=3;
				
				return feedback;
			}else if(mNextSlot==2){
				
				
				string feedback = mXieWords[TipRandom*4+1];
				
				NeedWordID=TipRandom*4+1;
				
				mNextSlot=1;
				
				return feedback;
			}else if(mNextSlot==3){
				
				
				string feedback = mXieWords[TipRandom*4+2];
				
				NeedWordID=TipRandom*4+2;
				
				mNextSlot=4;
				
				return feedback;
				
				
			}else{
				
				
				string feedback = mXieWords[TipRandom*4+3];
				
				NeedWordID=TipRandom*4+3;
				
				mNextSlot=2;
				
				return feedback;
			}
			
		}
		else{
			
			if(wordID!=TipRandom*4&&wordID!=TipRandom*4+1&&wordID!=TipRandom*4+2&&wordID!=TipRandom*4+3){
				
				return mXieWords[wordID];
			}else{
				
				return mXieWords[TipRandom==0?4:TipRandom*3];
			}
			
		}
		
	}
	
	/// <summary>
	/// Same four-slot cycle and filler redirect as getNeedXieHouYu, reading mMiWords.
	/// </summary>
	public string getNeedMiMian (bool isNeed,int wordID){
		
		if(isNeed){
			GlobalManager.hasNeed=true;
			
			if(mNextSlot==1){
				string feedback = mMiWords[TipRandom*4];
				
				NeedWordID=TipRandom*4+0;
				
				mNextSlot=3;
				
				return feedback;
			}else if(mNextSlot==2){
				
				
				string feedback = mMiWords[TipRandom*4+1];
				
				NeedWordID=TipRandom*4+1;
				
				mNextSlot=1;
				
				return feedback;
			}else if(mNextSlot==3){
				
				
				string feedback = mMiWords[TipRandom*4+2];
				
				NeedWordID=TipRandom*4+2;
				
				mNextSlot=4;
				
				return feedback;
				
				
			}else{
				
				
				string feedback = mMiWords[TipRandom*4+3];
				
				NeedWordID=TipRandom*4+3;
				
				mNextSlot=2;
				
				return feedback;
			}
			
		}
		else{
			
			if(wordID!=TipRandom*4&&wordID!=TipRandom*4+1&&wordID!=TipRandom*4+2&&wordID!=TipRandom*4+3){
				
				return mMiWords[wordID];
			}else{
				
				return mMiWords[TipRandom==0?4:TipRandom*3];
			}
			
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// Draws sum distinct ints from 1 to max-1 using System.Random, rejecting zeros and repeats
	/// through the Hashtable, then bubble-sorts them ascending. It needs max-1 &gt;= sum or the
	/// while loop never ends. For example, draws 4, 1, 3 return 1, 3, 4, so later rounds in
	/// getShowWords use higher ids.
	/// </summary>
	public  static int[] getRandoms (int sum,int max){
		
		int[] randoms = new int[sum];
		
		
		int a = 0;
		Hashtable ht = new Hashtable();
		
		
		System.Random rd = new System.Random();
		
		while (ht.Count < sum)
		{
			int rand = rd.Next(max);
			if (!ht.ContainsValue(rand)&&(rand!=0))
			{
				ht.Add(rand, rand);
				
				randoms[a] = rand;
				a++;
			}
		}
		
		
		int temp;
		
		for(int i=0; i<randoms.Length-1; i++)
		{
			/* 每一趟进行比较的次数减少 */
			a=0;
			for(; a<randoms.Length-i-1;a++)
			{
				if( randoms[a] > randoms[a+1])
				{
					temp = randoms[a];
					
					randoms[a]   = randoms[a+1];
					randoms[a+1] = temp;
				}
			}
		}
		return randoms;
	}
	
	
}
