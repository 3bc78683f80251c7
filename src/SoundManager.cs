using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip mPickAudio;
	public AudioClip mDownAudio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayGameSound(bool add){
		// Any wrong answer plays the down sound, but the pick sound plays only while the game is
		// started.
		if(add && GlobalManager.isStart){

			// Both clips play at 0.6 volume through the attached AudioSource.
			audio.PlayOneShot(mPickAudio,0.6f);
		}else{
			audio.PlayOneShot(mDownAudio,0.6f);
			}
 
		

	}

}
