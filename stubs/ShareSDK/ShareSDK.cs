// Stand-in for the ShareSDK plug-in (not ShareSDK itself): it keeps what open and setPlatformConfig
// were given and answers a share at once. A share to a platform never configured, or with an image
// file that doesn't exist, fails; any other is appended to shares.txt in the persistent-data
// folder and succeeds, with the content as its share info. No social network is reached.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType
	{
		SinaWeibo,
		WeChatSession,
		WeChatTimeline,
		WeChatMoments,
		QQ,
		Renren
	}

	public enum ResponseState
	{
		Success,
		Fail,
		Cancel
	}

	public enum ContentType
	{
		Text,
		Image
	}

	public delegate void ShareResultEvent (ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

	public static class ShareSDK
	{
		static string callbackObjectName;
		static string appKey;
		static Dictionary<PlatformType, Hashtable> platforms = new Dictionary<PlatformType, Hashtable> ();

		public static void setCallbackObjectName (string name)
		{
			callbackObjectName = name;
		}

		public static void open (string appKey)
		{
			ShareSDK.appKey = appKey;
		}

		public static void setPlatformConfig (PlatformType type, Hashtable configInfo)
		{
			platforms [type] = configInfo;
		}

		public static void shareContent (PlatformType type, Hashtable content, ShareResultEvent resultHandler)
		{
			Debug.Log ("ShareSDK.shareContent " + type);
			string image = content ["image"] as string;
			Hashtable error = new Hashtable ();
			if (!platforms.ContainsKey (type)) {
				error ["error_code"] = 1;
				error ["error_msg"] = type + " is not configured";
			} else if (image != null && !File.Exists (image)) {
				error ["error_code"] = 2;
				error ["error_msg"] = "no image at " + image;
			} else {
				File.AppendAllText (Path.Combine (Application.persistentDataPath, "shares.txt"),
					JsonConvert.SerializeObject (new { platform = type.ToString (), appKey, content }) + "\n");
				resultHandler (ResponseState.Success, type, content, null, true);
				return;
			}
			resultHandler (ResponseState.Fail, type, null, error, true);
		}
	}

	public static class MiniJSON
	{
		public static string jsonEncode (object json)
		{
			return JsonConvert.SerializeObject (json);
		}
	}
}
