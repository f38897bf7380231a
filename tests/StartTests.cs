using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstLaunchWritesDefaultsAndPlaysMenuMusic()
	{
		Assert.True(File.Exists(Path.Combine(folder, "options.sav")));
		Assert.True(g.FirstLaunch);
		Assert.True(a.s.IsPlaying(SOUNDS.menuMusic));
		Assert.True(Find("Splash").activeInHierarchy);
		Run("wait 3.5");
		Assert.False(Find("Game").GetComponent<g>().oSplash);
		Run("key escape");
		Assert.True(Engine.quit);
	}
}
