/*
 * Checks that a launch copies the bundled 0.png into the device folder only when the copy is
 * absent, and that TryShareMessage hands its callback the text and that image path.
 */
using System.Collections;
using System.IO;
using cn.sharesdk.unity3d;
using Xunit;

public class ShareManagerTests
{
	[Fact]
	public void AtLaunchTheShareImageIsCopiedOnceAndTryShareMessageSendsItWithTheText ()
	{
		string device = Play.NewDevice ();
		Play.Launch ();
		string image = Path.Combine (device, "0.png");
		Assert.Equal (File.ReadAllBytes (Path.Combine (System.AppContext.BaseDirectory, "Resources", "0.png")), File.ReadAllBytes (image));
		// Overwriting the copy with one byte shows that a second launch leaves an existing copy
		// alone.
		File.WriteAllBytes (image, new byte[] { 1 });
		Play.Launch ();
		Assert.Equal (new byte[] { 1 }, File.ReadAllBytes (image));

		Hashtable shared = null;
		ShareManager.TryShareMessage (PlatformType.WeChatMoments, "你好", (state, type, info, error, end) => shared = state == ResponseState.Success ? info : error);
		Assert.Equal ("你好", shared ["content"]);
		Assert.Equal (image, shared ["image"]);
	}
}
