/*
 * Lets the player drag a character sideways and drives its walk animation. OnMouseDown runs as a
 * coroutine that moves mPlayer along x while the left button is held, within a band that Start
 * derives from the camera's left edge. Update samples the character's x on a 0.4-second cycle, and
 * ComparePosition turns the two samples into the Animator's IsRight flag. GlobalManager flags
 * decide when the animation stops and when the character snaps back to its start position.
 */
using UnityEngine;
using System.Collections;

public class PlayerCtrl : MonoBehaviour {

	/// <summary> UI 管理 </summary>
	public UIGameManager UIM;
	/// <summary> GameManager </summary>
	private GameManager GM;
	private Vector3 _vec3TargetScreenSpace;							// Target position in screen space coordinates  
	private Vector3 _vec3TargetWorldSpace;							// Target position in world space coordintes  
	private Transform _trans;
	private Vector3 _vec3MouseScreenSpace;							// Current mouse position in screen space coordinates  
	private Vector3 _vec3Offset;										// Difference between cube position and mouse position in world space coordinates 
	/// <summary> 动画组件 </summary>
	private Animator m_ani;
	private float mymouse;
	private bool isChange;
	public  GameObject mPlayer;
	private Vector3 mOldPos;

	public float mAniSpeed = 0.5f;				//动画播放速度

	/// <summary> 2 帧之间的动画播放起始位置 </summary>
	private float mpos;
	private float mnextpos;
	/// <summary> 动画播放起始位置查询步长 </summary>
	private float mTimer = 0.4f;

	private float mRange;

	void Awake () {
		_trans = transform;
	}
	
	IEnumerator OnMouseDown()  
	{  
		// The mouse's y and z are replaced by the character's screen y and depth, so
		// ScreenToWorldPoint lands on the character's plane. The stored offset keeps the grab
		// point, so the character does not jump to the cursor on the first frame.
		_vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(mPlayer.transform.position);  
		_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, _vec3TargetScreenSpace.y, _vec3TargetScreenSpace.z);  
		_vec3Offset = mPlayer.transform.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
		while (Input.GetMouseButton(0))  
		{  
			_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, _vec3TargetScreenSpace.y, _vec3TargetScreenSpace.z);  
			_vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset ;
			mymouse = _vec3TargetWorldSpace.x;
			// Keeps x between mRange and -mRange, a band symmetric about world x = 0.
			mymouse = Mathf.Clamp(mymouse,mRange,-mRange);
			if( GlobalManager.isOver == false && GlobalManager.isStart == true)
			{
				mPlayer.transform.position = new Vector3(mymouse,
			                                     mPlayer.transform.position.y,
			                                     mPlayer.transform.position.z);
			}
			// The loop re-checks the button once per fixed step, so it ends on the first step
			// after release.
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary> 获得2个范围值 </summary>
	void Start () {
		UIM = Camera.main.GetComponent<UIGameManager>();
		GM = Camera.main.GetComponent<GameManager>();
		mPlayer = GameObject.FindGameObjectWithTag("Player");
		UIM.mPlayerPoint = mPlayer;

		mOldPos = mPlayer.transform.position;
		//初始化动画控制器
		m_ani = mPlayer.GetComponent<Animator>();
		//初始化动画播放速度
		m_ani.speed = mAniSpeed;

		Vector2 viewportLeft = new Vector2(0.0f,0.0f);
		Vector2 worldLeft = Camera.main.ViewportToWorldPoint(viewportLeft);
		//1块区域
		mRange = worldLeft.x + 1.35f;
	}
	
	void Update () {
		AnimatorStateInfo currentInfo = m_ani.GetCurrentAnimatorStateInfo(0);

		if( false == GlobalManager.isPause )
		{
			m_ani.speed = mAniSpeed;
			// mTimer counts down from 0.4. While it is between 0 and 0.2, each frame stores x in
			// mpos and compares it with mnextpos. Once it drops below 0, the current x becomes
			// mnextpos and the cycle restarts.
			mTimer -= Time.deltaTime;
			//动画播放获取起点位置
			if( mTimer < 0f )
			{
				mnextpos = mPlayer.transform.position.x;
				mTimer = 0.4f;
			}
			else if( mTimer < 0.2f )
			{
				mpos = mPlayer.transform.position.x;

				ComparePosition();
			}
			if(GlobalManager.isOver == true)
			{
				mPlayer.transform.position = mOldPos;
			}
		}
		else
		{
		}
		// When no game flag is set, the character is held at the position recorded in Start.
		if(false == GlobalManager.isOver && false == GlobalManager.isStart && false == GlobalManager.isRestart && false == GlobalManager.isPause)
		{
			
			mPlayer.transform.position = mOldPos;
		}
		
		// This block runs last and sets the speed every frame, so it decides the final value: 0
		// when the game is over, paused or not started, and 0.5 otherwise.
		if ( GlobalManager.isOver || GlobalManager.isPause ||  GlobalManager.isStart == false )
		{
			m_ani.speed = 0f;
		}
		else
		{
			m_ani.speed = 0.5f;
		}
	}

	/// <summary> A falling word that meets the player is checked, and the answer scored. </summary>
	void OnTriggerEnter (Collider other) {
		// Colliders without a ShowWords component are ignored.
		ShowWords word = other.GetComponent<ShowWords>();
		if(word != null)
		{
			GM.AddScore(Camera.main.GetComponent<WordsManager>().checkTrueOrFalse(word.StrValue));
		}
	}

	public void ComparePosition()
	{
		//后接下一个节点的移动
		if(mnextpos < mpos)
		{
			// True when x has grown since mnextpos was taken, that is, when the character moved
			// right.
			m_ani.SetBool("IsRight", true);
		}
		else
		{
			m_ani.SetBool("IsRight", false);
		}
	}
}
