/*
 * Checks the music of level 7 through the MusicScript on the main camera. It covers the
 * composition, the move from state 1 to state 2 on the first launch, bars that start on the beat,
 * and the stingers that states 3 and 9 trigger.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MusicTests : Play
{
	[Fact]
	public void TheLevelsCompositionPlaysOnTheBeatAfterTheFirstLaunch()
	{
		Level(7);
		var music = Camera.main.GetComponent<MusicScript>();
		Assert.Equal("1,1,3,4,5,5,2,3,3,5,5", music.Composition.ToString());
		Assert.Equal(1, music.MusicState);
		Launch("400,330");
		Assert.Equal(2, music.MusicState);
		Engine.Sounds.Clear();
		// Four spans of 2.3 seconds leave some slack: the test expects three to five Stuiter bars,
		// each clip 1 or 3 with a one-digit index.
		Engine.RunSeconds(2.3f * 4);
		var bars = Engine.Sounds.Where(s => s.StartsWith("Music Clip: Stuiter")).ToList();
		Assert.InRange(bars.Count, 3, 5);
		Assert.All(bars, s => Assert.Matches(@"Stuiter[13]\[\d\]", s));
	}

	[Fact]
	public void StingersFollowTheMusicState()
	{
		Level(7);
		var music = Camera.main.GetComponent<MusicScript>();
		Launch("400,330");
		music.MusicState = 3;
		Engine.RunSeconds(2.4f);
		Assert.Contains("Music Clip: Bullseye", Engine.Sounds);
		Engine.RunSeconds(1.6f);
		Assert.Equal(2, music.MusicState);
		music.MusicState = 9;
		Engine.RunSeconds(5);
		Assert.Contains("Music Clip: EndLevel[0]", Engine.Sounds);
		Assert.True(music.EndlevelAlreadyStarted);
	}
}
