/*
 * Builds sorted arrays of distinct random integers; Start logs a ten-number sample and keeps a
 * WordsNum-long draw taken from the inspector values.
 */
using UnityEngine;
using System.Collections;

public class GetRandomNumbers : MonoBehaviour
{
	
	private int[] mNum;
	
	public int WordsNum;
	public int MaxNum;
	
	void Start ()
	{
		int[] a = getRandoms (10, 30);
		
		for (int i = 0; i < 10; i++) {
			Debug.Log (a [i]);
		}
		mNum = getRandoms (WordsNum, MaxNum);
	}
	
	void Update ()
	{
	}
	
	//  	
	//	取得不产生重复数字的随机数组
	//	sum ：产生的数字的个数（随机数组长度）
	//  max ：产生数字的范围 1 ~ max-1
	//	
	public static int[] getRandoms (int sum, int max)
	{
		int[] ret = new int[sum];
		
		int count = 0;
		
		Hashtable hashtable = new Hashtable ();
		System.Random r = new System.Random ();

		// Loops until sum distinct values are found, so sum must be at most max - 1 or the loop
		// never ends.
		while (hashtable.Count < sum) {
			
			int i = r.Next (max);
			if (!hashtable.ContainsValue (i) && i != 0) {
				hashtable.Add (i, i);
				ret [count] = i;
				
				count++;
			}
		}
		int temp;
		// Bubble sort leaves the result ascending, e.g. draws 7, 2, 5 become 2, 5, 7.
		for (int a = 0; a < ret.Length - 1; a++) {
			for (int j = 0; j < ret.Length - a - 1; j++) {
				if (ret [j] > ret [j + 1]) {
					temp = ret [j];
					ret [j] = ret [j + 1];
					ret [j + 1] = temp;
				}
			}
		}
	
		return ret;
	}
}
