/*
 * Checks that sound and music count as on only when 1 is stored, so an empty store reads as off.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void SoundAndMusicAreOnOnlyForAStoredOne()
	{
		World.Reset();
		Assert.False(StaticValue.isSoundOn());
		StaticValue.setSoundOn();
		StaticValue.setMusicOff();
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(StaticValue.isSoundOn());
		Assert.False(StaticValue.isMusicOn());
	}
}
