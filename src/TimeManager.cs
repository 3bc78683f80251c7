/*
 * Counts the round's time down each frame and shows whole seconds on a label. At zero it ends the
 * round and runs the RangeManager ranking calls in a fixed order. ResetGameTime picks the start
 * time by level.
 */
using UnityEngine;



public class TimeManager : MonoBehaviour
{
	public float mTimer;
	public float mResetTime;
	
	public UILabel mtext;

	private RangeManager RM;
	private GameManager GM;
	
	private float mRtime = 3;
	private float mShowTimer = 2.5f;
	
	public float TimeLevelOne;
	public float TimeLevelTwo;
	public float TimeLevelThree;
	public float TimeLevelFourth;

	void Start ()
	{
		
		RM = Camera.main.GetComponent<RangeManager> ();
		GM = Camera.main.GetComponent<GameManager> ();
		
	}

	void Update ()
	{
		// Once time runs out, isOver is set and isStart cleared, so this test fails and the
		// end-of-round calls run only once; pause is checked again inside because isStart alone
		// lets the call through.
		if (GlobalManager.isStart || (!GlobalManager.isOver && !GlobalManager.isRestart && !GlobalManager.isPause)) {		
		UpdateTime ();		
		}
	}
	
	public void UpdateTime ()
	{
		if (GlobalManager.isPause) {
			return;
		}
		mTimer -= Time.deltaTime;
		
		if (mTimer <= 0) {
			GlobalManager.isOver = true;
		
			RM.CheckPlayData ();
			RM.addPlayData ();
			RM.addScoreData ();
			RM.getRangeData ();
			RM.GetScoreList ();
						
			GlobalManager.isStart = false;
		}

			// The cast truncates toward zero: 2.7 shows 2, and a slightly negative timer still
			// shows 0.
			int showTime = (int)mTimer;			
			mtext.text = showTime.ToString ();
			
		// While hasNeed is set, a second countdown clears it after 3 seconds the first time and 2
		// seconds after that.
		if (GlobalManager.hasNeed) {
			if (GlobalManager.isPause) {
				return;
			} else {
				mRtime -= Time.deltaTime;
			}
			if (mRtime < 0) {
				GlobalManager.hasNeed = false;
				mRtime = 2;
			}
			
		}
	}
	
	public void ResetGameTime (int GameLevel)
	{		
		// Levels outside 1 to 4 leave mTimer unchanged.
		switch (GameLevel) {
		case 1:
			mTimer = TimeLevelOne;
			break;
		case 2:
			mTimer = TimeLevelTwo;
			break;
		case 3:
			mTimer = TimeLevelThree;
			break;
		case 4:
			mTimer = TimeLevelFourth;
			break;
		}
	}

}
