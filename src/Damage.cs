/*
 * Draws a red floating label at the GameObject's on-screen position with immediate-mode GUI,
 * either as a whole number or as a string with a one-pixel outline. Start and Update turn the
 * world position into GUI coordinates and store them in mPoint, and OnGUI draws from that point.
 */
using UnityEngine;
using System.Collections;
public class Damage : MonoBehaviour
{
    public enum TextType
    {
        NumText,
        StringText
    }
    public Font mfont;
    public TextType textType;
    public int FontSize=28;//字体大小
    public float ContentWidth=180f;//显示内容宽度
    public float ContentHeight=40f; //显示内容高度
    public float FreeTime=1f;
    private Vector3 mTarget = Vector3.zero;//漂浮文字初始位置
    private Vector3 mScreen = Vector3.zero;
    public float NumValue;//数字内容
    public string StrValue;//文字内容
    private Vector2 mPoint;
    // Use this for initialization
    void Start()
    {
        mTarget = transform.position;
        mScreen = Camera.main.WorldToScreenPoint(mTarget);
        // GUI coordinates start at the top of the screen, so the y from WorldToScreenPoint is
        // flipped against Screen.height.
        mPoint = new Vector2(mScreen.x, Screen.height - mScreen.y);
        StartCoroutine("Free");
    }
    //计算世界坐标转换为屏幕坐标 
    void Update()
    {
        mTarget = transform.position;
        mScreen = Camera.main.WorldToScreenPoint(mTarget);
        // Recomputing the point every frame keeps the label on the moving object, 15 pixels left
        // and 30 up; with screen height 600 and screen y 200, GUI y is 600 - 200 - 30 = 370.
        mPoint = new Vector2(mScreen.x-15, Screen.height - mScreen.y-30);
    }

    void OnGUI()
    {
        // z is the depth in front of the camera, so nothing is drawn while the object is behind
        // it.
        if (mScreen.z > 0)
        {
            switch (textType)
            {
                case TextType.NumText:
                    GUIStyle mNumstyle = new GUIStyle();
                    mNumstyle.normal.textColor = new Color(1, 0, 0);
                    mNumstyle.fontSize = FontSize;
                    // The cast truncates toward zero: 12.7 shows as 12 and -3.9 as -3.
                    int numvalue = (int)(this.NumValue);
                    GUI.Label(new Rect(mPoint.x, mPoint.y, ContentWidth, ContentHeight), numvalue.ToString(), mNumstyle);
                    break;
                case TextType.StringText:
                    //制作外边框
                    GUIStyle mstyle = new GUIStyle();
                    mstyle.font = mfont;
                    mstyle.normal.textColor = new Color(1, 0, 0);
                    mstyle.fontSize =FontSize;
                    // Four red copies shifted one pixel left, right, up and down form an outline,
                    // and the black label drawn last covers their middle.
                    GUI.Label(new Rect(mPoint.x-1, mPoint.y,ContentWidth, ContentHeight), StrValue.ToString(), mstyle);
                    GUI.Label(new Rect(mPoint.x+1, mPoint.y,  ContentWidth, ContentHeight), StrValue.ToString(), mstyle);
                    GUI.Label(new Rect(mPoint.x, mPoint.y-1,  ContentWidth, ContentHeight), StrValue.ToString(), mstyle);
                    GUI.Label(new Rect(mPoint.x, mPoint.y+1,  ContentWidth, ContentHeight), StrValue.ToString(), mstyle);
                    //制作内容
                    GUIStyle mContentstyle = new GUIStyle();
                    mContentstyle.font = mfont;
                    mContentstyle.normal.textColor = new Color(0, 0, 0);
                    mContentstyle.fontSize = FontSize;
                    GUI.Label(new Rect(mPoint.x, mPoint.y, ContentWidth, ContentHeight), StrValue.ToString(), mContentstyle);
                    break;
            }

  
        }
        
    }


    IEnumerator Free()
    {
        yield return new WaitForSeconds(FreeTime);
    }
}
