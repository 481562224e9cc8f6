/*
 * xUnit tests for the Language scene: each starts it through play.start, picks flags with
 * scenes.hold, and checks the saved lang and model, the sign sprite, flag tint and position,
 * sounds, and when Host.scene turns to Main.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The language screen.
/// </summary>
public class language {

	static SpriteRenderer flag (string name) => play.get<SpriteRenderer>(name);

	[Fact]
	public void firstPickSavesTheShipAndCountsDownToMain () {
		play.start("Language");
		Assert.Equal("signNO", flag("sign").sprite.name);
		Assert.Equal(0.4f, flag("ENG").color.r);
		Assert.False(flag("loadingBar").enabled);
		// With no saved model, a press away from the flags and 7 seconds leave the scene in place
		// and silent.
		scenes.press(new Vector3(0, 4.5f, 0), 0);
		Host.Run(7);
		Assert.Equal("Language", Host.scene);
		Assert.Empty(Host.sounds);

		// The first pick saves lang and model 1, tints the flag fully, dips it to -0.04 for 0.2,
		// clicks and shows the loading bar.
		scenes.hold("SPA", 0);
		Assert.Equal(1, PlayerPrefs.GetInt("lang"));
		Assert.Equal(1, PlayerPrefs.GetInt("model"));
		Assert.Equal("signES", flag("sign").sprite.name);
		Assert.Equal(1f, flag("SPA").color.r);
		Assert.Equal(-0.04f, flag("SPA").transform.position.y, 3);
		Assert.Equal(new[] {"click"}, Host.sounds);
		Assert.True(flag("loadingBar").enabled);
		Host.Run(0.2f);
		Assert.Equal(0f, flag("SPA").transform.position.y, 3);

		// A second pick moves lang to 0; by 4.2 the bar is at scale 0 and ENG hides within 0.8
		// more.
		scenes.hold("ENG", 0);
		Assert.Equal(0, PlayerPrefs.GetInt("lang"));
		Assert.Equal("signUK", flag("sign").sprite.name);
		Assert.Equal(0.4f, flag("SPA").color.r);
		Host.Run(4.2f);
		Assert.Equal(0f, flag("loadingBar").transform.localScale.x);
		Assert.True(flag("ENG").enabled);
		Host.Run(0.8f);
		Assert.False(flag("ENG").enabled);
		// A BRA hold now leaves lang at 0, and Main loads 0.8 later.
		scenes.hold("BRA", 0);
		Assert.Equal(0, PlayerPrefs.GetInt("lang"));
		Host.Run(0.8f);
		Assert.Equal("Main", Host.scene);
	}

	[Fact]
	public void laterStartCountsDownWithTheSavedLanguage () {
		// With a saved model and lang 2, BRA is shown and Main loads within 6 without input.
		play.start("Language", ("model", 1), ("lang", 2));
		Assert.Equal("signBR", flag("sign").sprite.name);
		Assert.Equal(1f, flag("BRA").color.r);
		Assert.Equal(0.4f, flag("ENG").color.r);
		Host.Run(6);
		Assert.Equal("Main", Host.scene);
	}

	[Fact]
	public void holdingThanksHoldsTheSceneLoad () {
		play.start("Language", ("model", 1));
		// Holding thanks shows credits and keeps Language loaded until 1.1 later.
		scenes.hold("thanks", 7);
		Assert.Equal("Language", Host.scene);
		Assert.StartsWith("game:", play.get<Text>("credits").text);
		Host.Run(1.1f);
		Assert.Equal("Main", Host.scene);
	}
}
