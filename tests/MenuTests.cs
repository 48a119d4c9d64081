using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Splash_DrawsLoadingDuringTheLoad_ThenShowsTheMainMenu()
	{
		string output = Game.Play("Splash", "", "wait 4, screen");
		Assert.Contains("draw Loading", output);
		Assert.Contains("scene MainMenu", output);
		Assert.Contains("text ScoreText: Score : 0", output);
	}
}
