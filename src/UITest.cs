using UnityEngine;

public class UItest : MonoBehaviour {

	public GameObject mBackGround;
	public float mWidth;
	public float mActualWidth;
	float mScale;
	// Use this for initialization
	void Start () {
		int height = Screen.height;

		// Only heights of 1536 and 810 change the x scale; any other height leaves the scale as it
		// is.
		if(height == 1536){
			mScale= mWidth/mActualWidth;
			transform.localScale = new Vector3(mScale,1.0f,1.0f);
		}else if(height == 810){
			transform.localScale = new Vector3(1.175f,1.0f,1.0f);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
