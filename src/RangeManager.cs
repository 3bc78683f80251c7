/*
 * Ranks the newest player's score against all stored scores in PlayerPrefs, with the player count
 * under TotalName and each score keyed by ScoreName plus player ID. The call order is
 * CheckPlayData or addPlayData, then addScoreData, getRangeData and GetScoreList.
 */
using UnityEngine;
using System.Collections.Generic;


public class RangeManager : MonoBehaviour {
		//当前游戏玩家总人数
	private int mTotalNum;
	private string TotalName = "TotalNumbers";
	private string IDname = "RangeID";
	private string ScoreName;
	private int mRangeID;
	private int[] mRangeScore;
	private List<int> mScoreList;
	string[] scores;
	public int idx;
	private int score;
	private int bestScore;

	private UIGameManager UIM;
	private GameManager GM;
	// Use this for initialization
	void Start () {
		GM = Camera.main.GetComponent<GameManager>();
		UIM = Camera.main.GetComponent<UIGameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

		//检查有无玩家数据，
	public void CheckPlayData(){
		if(!PlayerPrefs.HasKey(TotalName)){
				Debug.Log("|||||||||||||||||||||||| isNUll");
				PlayerPrefs.SetInt(TotalName,0);
				PlayerPrefs.Save();
		}else{
			mTotalNum = PlayerPrefs.GetInt(TotalName);

		}

	
	}
		//添加一个玩家数据。
	public void addPlayData(){
		mTotalNum = PlayerPrefs.GetInt(TotalName);
				// The new ID is the old count, so IDs run 0, 1, 2 in join order.
				mRangeID = mTotalNum;
				mTotalNum ++;
				PlayerPrefs.SetInt(TotalName,mTotalNum);
				PlayerPrefs.Save(); 
	}
		//添加分数数据
	public void addScoreData(){
		PlayerPrefs.SetInt(ScoreName+mRangeID,GM.CurrScore);
		PlayerPrefs.Save();
	}
		//得到玩家分数
   public void getRangeData(){
	 mScoreList = new List<int>();
	
		mRangeScore = new int[mTotalNum];
		for(int i= 0 ;i<mTotalNum;i++){
			mRangeScore[i] = PlayerPrefs.GetInt(ScoreName+i);
			mScoreList.Add(mRangeScore[i]);

		}
  }
	public void GetScoreList(){
			// The last loaded entry, which has the highest ID, is this player's score; an empty
			// list throws here.
			score = mScoreList[mScoreList.Count - 1];
		mScoreList.Sort();
		mScoreList.Reverse();
		bestScore = mScoreList[0];

      // Ties share the better rank: 80, 120 and 100 with latest 100 sort to 120, 100, 80, giving
      // rank 2.
      idx = mScoreList.FindIndex(x => x == score) + 1;

		 UIM.mFinalRange.text = idx.ToString();
	}	
	

}
