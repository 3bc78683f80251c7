/*
 * Hooks the share and confirm buttons to click handlers that only write a log line; += adds to any
 * listeners already on those buttons rather than replacing them.
 */
using UnityEngine;

public class GameShare : MonoBehaviour
{

	public GameObject mBtnShare;
	public GameObject mBtnSure;
	
	public UIInput mUIInput;
	public UILabel mUINickName;
	void Start ()
	{
		UIEventListener.Get (mBtnShare).onClick += shareWEIXIN;
		UIEventListener.Get (mBtnSure).onClick += MakeSureNickName;
	}
	
	public void shareWEIXIN (GameObject btn)
	{
		Debug.Log ("share");
	}
	
	public void MakeSureNickName (GameObject btn)
	{
		Debug.Log ("sure");
	}
	
	void Update ()
	{
	
	}
}
