/*
 * Static game-state flags, current level and ranking count that the timer and UI scripts read and
 * write.
 */
using UnityEngine;

public class GlobalManager {
	
	public static bool isStart;
	public static bool isPause;
	public static bool isOver;
	public static bool isRestart;
	public static bool hasNeed;
	
	public static int GameLevel = 1;
	
	//总排名
	public static int PlayerNum;
	
}
