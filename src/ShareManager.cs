/*
 * Sets up ShareSDK at startup and shares text with an image. Awake points SDK callbacks at the
 * object named "Main Camera", registers Sina Weibo and WeChat Moments settings, and copies the
 * Resources texture "0" to a PNG in persistent storage. TryShareMessage then attaches that PNG if
 * it exists and sends image-type content through ShareSDK.shareContent. Results go to the handler
 * the caller passes in.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using cn.sharesdk.unity3d;
using System;

public class ShareManager : MonoBehaviour {
	void Awake()
	{

		ShareSDK.setCallbackObjectName("Main Camera");

		ShareSDK.open("YOUR_SHARESDK_APP_KEY");
		

		Hashtable sinaWeiboConf  = new Hashtable();
		sinaWeiboConf.Add("app_key", "YOUR_WEIBO_APP_KEY");
		sinaWeiboConf.Add("app_secret", "YOUR_WEIBO_APP_SECRET");
		sinaWeiboConf.Add("redirect_uri", "http://www.sharesdk.cn");
		ShareSDK.setPlatformConfig(PlatformType.SinaWeibo, sinaWeiboConf);

		Hashtable wxConf  = new Hashtable();
		wxConf.Add("app_id", "YOUR_WECHAT_APP_ID");
		ShareSDK.setPlatformConfig(PlatformType.WeChatMoments, wxConf);

		// The PNG is written only when it is missing, so later launches reuse the file.
		string path = Application.persistentDataPath + "/0.png";
		if(!File.Exists(path))
		{
			Texture2D sprite =  Resources.Load("0") as Texture2D;
			File.WriteAllBytes(path, sprite.EncodeToPNG());
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// On success, prints the shared info as JSON; on failure, prints the error code and message.
	/// </summary>
	void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
	{
		if (state == ResponseState.Success)
		{
			print ("分享成功");
			print(MiniJSON.jsonEncode(shareInfo));
		}
		else if (state == ResponseState.Fail)
		{
			print ("分享失败");
			print ("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
		}
		else if (state == ResponseState.Cancel) 
		{
			print ("cancel !");
		}
	}

	public static void TryShareMessage(PlatformType type, string text, ShareResultEvent ShareResultHandler)
	{
		string path = Application.persistentDataPath + "/0.png";

		Hashtable content = new Hashtable();
		content["content"] = text;
		
		// Without the file, the content carries no image entry.
		if(File.Exists(path))
			content["image"] = path;
		
		content["title"] = "1shi";
		
		content["url"] = "http://www.baidu.com";
		
		//不传则默认为图片分享,参考shareType参数说明
		content["type"] = Convert.ToString((int)ContentType.Image);

		ShareSDK.shareContent(type, content, ShareResultHandler);
	}
}
