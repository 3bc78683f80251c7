/*
 * A word label that floats on screen. The Free coroutine waits, picks its text from the camera's
 * WordsManager according to GlobalManager.GameLevel, then lets Update move it upward. Each frame
 * Update converts the world position to GUI coordinates, which OnGUI uses to draw either a number
 * or the chosen string. PlayerCtrl reads StrValue when the label's collider touches the player.
 */
using UnityEngine;
using System.Collections;

public class ShowWords : MonoBehaviour {

	public Font mfont;
	public int FontSize = 28;

	public enum TextType{NumText,StringText}
	public TextType textType;
	private Vector3 mTarget;
	private Vector3 mScreen;
	public float NumValue;
	public string StrValue;

	private Vector2 mPoint;
	private float ContentWidth = 180f;
	private float ContentHeight = 40f;
	public Color fontColor;
	public float padLine;
	public Color padColor;

	public Transform[] mtargetPoints;
	/// <summary> 文字运行时间 </summary>
	public float FreeTime = 1f;
	public float MoveSpeed;
	private bool CanMove;
	private int randomPoint;
	
	public int CurrWordID;
	public bool isSure = true;
	public bool isMix;
	public bool isRight;

	private int mWordCount;
	private int mScreenWidth;

	private string mLocalString;
	private bool isOK;

	void Start () {
		// The integer overload of Random.Range is used, giving whole speeds from 60 to 89.
		MoveSpeed = Random.Range(60, 90);
		/// <summary> 得到屏幕分辨率 </summary>
		mScreenWidth = Screen.width;
		// Integer maths scales the font with screen width: a width of 1024 gives 92 * 1024 / 2048
		// = 46.
		FontSize = 92 * mScreenWidth / 2048;
		/// <summary> 每个节点的坐标 </summary>
		mTarget = transform.position;
		/// <summary> 节点世界坐标转换为屏幕坐标 </summary>
		mScreen = Camera.main.WorldToScreenPoint(mTarget);
		/// <summary> 屏幕坐标转换为UI坐标 </summary>
		mPoint = new Vector2(mScreen.x ,Screen.height - mScreen.y);
		
		//随机移动
		randomPoint = Random.Range (1, 6);
		/// <summary> 协同时间 </summary>
		StartCoroutine("Free");
	}
	
	void Update () {
		mTarget = transform.position;
		// Screen y counts up from the bottom while GUI y counts down from the top, hence
		// Screen.height - y. The -15 and -30 shift the label's corner relative to the object.
		mScreen = Camera.main.WorldToScreenPoint(mTarget);
		/// <summary> 每次移动都需要重新设置下UI坐标 </summary>
		mPoint = new Vector2(mScreen.x -15f,Screen.height - mScreen.y -30f);

		//移动
		if(CanMove)
		{
			if (GlobalManager.isPause == false)
			{
				//每隔多少秒向上滚动
				transform.Translate(new Vector3(0,1,0) * Time.smoothDeltaTime * MoveSpeed * 0.04f);
			}

		}
	}

	/// <summary> 屏幕上显示文字 </summary>
	void OnGUI()
	{
		// A z of 0 or less means the point is behind the camera, so nothing is drawn.
		if(mScreen.z > 0 )
		{
			switch(textType)
			{
			case TextType.NumText:
				GUIStyle tempstyle = new GUIStyle();
				tempstyle.fontSize = FontSize;
				tempstyle.normal.textColor = padColor;
				// The number is truncated toward zero before it is drawn.
				int temp = (int)NumValue;
				GUI.Label(new Rect(mPoint.x,mPoint.y,ContentWidth,ContentHeight),temp.ToString(),tempstyle);
				break;
				
			case TextType.StringText:
				if( GlobalManager.isPause == false )
				{
					GUIStyle strstyle = new GUIStyle();
					strstyle.fontSize = FontSize;
					strstyle.font = mfont;
					// Rebuilding the colour from r, g and b alone draws the text fully opaque,
					// whatever fontColor's alpha is.
					strstyle.normal.textColor = new Color(fontColor.r,fontColor.g,fontColor.b);
					GUI.Label(new Rect(mPoint.x,mPoint.y,ContentWidth,ContentHeight),StrValue.ToString(),strstyle);
			
				}
				
				break;
			}
		}
	}

	/// <summary> 屏幕自由运行 </summary>
	/// <returns>The free.</returns>
	IEnumerator Free()
	{
		//先停0.5秒，在出现文字
		yield return new WaitForSeconds(FreeTime * 0.5f);
		//得到词组数量
		if(GlobalManager.GameLevel == 2 )
		{
			// Levels 2, 3 and 4 use their own lists, and any other level uses mWords; mWordCount
			// is the list length and sets the range of random ids.
			mWordCount = Camera.main.GetComponent<WordsManager>().mXieWords.Length;
		}else if(GlobalManager.GameLevel == 3){
			mWordCount = Camera.main.GetComponent<WordsManager>().mShiWords.Length;
		}else if(GlobalManager.GameLevel == 4){
			mWordCount = Camera.main.GetComponent<WordsManager>().mMiWords.Length;
		}else{
			mWordCount = Camera.main.GetComponent<WordsManager>().mWords.Length;
		}
		//先得到正确词组，再显示干扰词组
		if(GlobalManager.GameLevel == 3){
			// The correct entry for CurrWordID is shown only while GlobalManager.hasNeed is false
			// and this label is flagged isRight. Otherwise a random id in 0 to mWordCount - 1 is
			// drawn and !isSure is passed in.
			if(GlobalManager.hasNeed == false && isRight == true ){
				StrValue = Camera.main.GetComponent<WordsManager>().getNeedShiCi(isSure,CurrWordID);
			}else{
				CurrWordID = Random.Range(0, mWordCount);
				StrValue = Camera.main.GetComponent<WordsManager>().getNeedShiCi(!isSure,CurrWordID);
			}
		}else if( GlobalManager.GameLevel == 2 ){
			if(GlobalManager.hasNeed == false && isRight == true ){
				StrValue = Camera.main.GetComponent<WordsManager>().getNeedXieHouYu(isSure,CurrWordID);
			}else{
				CurrWordID = Random.Range(0, mWordCount);
				StrValue = Camera.main.GetComponent<WordsManager>().getNeedXieHouYu(!isSure,CurrWordID);
			}
		}else if(GlobalManager.GameLevel == 4){
			if(GlobalManager.hasNeed == false && isRight == true ){
				StrValue = Camera.main.GetComponent<WordsManager>().getNeedMiMian(isSure,CurrWordID);
			}else{
				CurrWordID = Random.Range(0, mWordCount);
				StrValue = Camera.main.GetComponent<WordsManager>().getNeedMiMian(!isSure,CurrWordID);
			}
		}else if(GlobalManager.hasNeed == false && isRight == true ){
			StrValue = Camera.main.GetComponent<WordsManager>().getNeedWords(isSure,CurrWordID);
		}
		else if(isMix == true){
			StrValue = Camera.main.GetComponent<WordsManager>().getFalseWords();
		}
		else{
			CurrWordID = Random.Range(0, mWordCount);
			StrValue = Camera.main.GetComponent<WordsManager>().getNeedWords(!isSure,CurrWordID);
		}

		//停0.2秒开始动起来，不要是一出来就滚
		yield return new WaitForSeconds(FreeTime * 0.2f);
		// With the default FreeTime of 1, movement starts 0.7 seconds after Start.
		CanMove = true;
	}
}
