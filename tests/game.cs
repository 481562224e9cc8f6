/*
 * xUnit tests for the Main scene that drive its scripts through the helpers below and check the
 * resulting state, sounds and log lines. Each test first calls play.start, which clears
 * PlayerPrefs, sounds and log, sets the given prefs and loads the scene, so saved values never
 * carry over from another test. The four properties look a script up by object name on every
 * access, so they follow whichever scene the latest play.start loaded. take, shoot and energy each
 * release a pooled object at a fixed point near the origin and run the host briefly, so callers
 * can assert the effect as soon as the helper returns.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The scene "Main".
/// </summary>
public class game {

	/// <summary>
	/// Looked up again on each use, so a test that calls play.start twice, like
	/// fallWaitsForReleaseAndShortensOnTheLastLife, reaches the new scene's objects.
	/// </summary>
	static playerScript player => play.get<playerScript>("player");
	static shipShellScript ship => play.get<shipShellScript>("shipShell");
	static poolScript pool => play.get<poolScript>("pool");
	static fillerScript filler => play.get<fillerScript>("energyFiller");

	// An item of the given type released just below the ship, rising into it.
	static void take (int itemType) {
		// Height 2.4 with the 0.2 run that follows is enough for the pickup to have taken effect
		// when take returns.
		pool.itemSpecificRelease(itemType, new Vector3(0, 2.4f, 0));
		Host.Run(0.2f);
	}

	static void shoot () {
		// After the 0.3 run each call counts as one hit, which shotsCostLifeUntilTheGameEnds
		// relies on when it counts lives shot by shot.
		pool.shotOneRelease(new Vector3(0, 2, 0));
		Host.Run(0.3f);
	}

	// Energy from the top, moved over the ship.
	static void energy () {
		pool.energyRelease();
		// The energy just released is the active one above 5; moving it to 4.5 lets it reach the
		// ship within the 0.2 run instead of falling the whole way.
		pool.energyArray.First(e => e.gameObject.activeSelf && e.transform.position.y > 5).transform.position = new Vector3(0, 4.5f, 0);
		Host.Run(0.2f);
	}

	[Fact]
	public void signInActivatesPlayGamesAndLogsEitherWay () {
		play.start("Main");
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		// Only checks that some log line contains the text, not which sign-in outcome it reports.
		Assert.Contains("android logged", Host.log);
	}

	[Fact]
	public void playerDressesTheShipForTheSavedModel () {
		play.start("Main", ("model", 11), ("stage", 4), ("star", 7));
		// Model 11 starts the ship at life 2 and health 2 without the indicator; model 3 below
		// gives life 3 and brings the indicator back.
		Assert.Equal(2, player.life);
		Assert.Equal(2, ship.health);
		Assert.Null(scenes.find("indicator"));
		Assert.True(play.get<Animator>("pilotCabinet").GetBool("hide"));
		Assert.False(play.get<Animator>("view").GetBool("insideShip"));
		// Stars are padded to three digits: 7 shows as "007".
		Assert.Equal("007", play.get<Text>("stars").text);

		// The pref is written first so that storeChange(true) sees model 3.
		PlayerPrefs.SetInt("model", 3);
		player.storeChange(true);
		Assert.Equal(3, player.life);
		Assert.NotNull(scenes.find("indicator"));
		player.changeModel(99);
		Assert.Equal(99, play.get<Animator>("shipShell").GetInteger("model"));
		PlayerPrefs.SetInt("stage", 5);
		player.updateBaseLevel();
		Assert.Equal(5, play.get<Animator>("stage").GetInteger("stage"));
	}

	[Fact]
	public void energyFillsTheBarAndAFullBarFalls () {
		play.start("Main", ("model", 1));
		player.releaseFall();
		energy();
		// One energy fills one part; gravityInfluence stays 0 through the third and reaches 4 on
		// the fourth, when gFull plays.
		Assert.Equal(1, filler.parts);
		Assert.Contains("gotEnergy", Host.sounds);
		energy();
		energy();
		Assert.Equal(0, player.gravityInfluence);
		energy();
		Assert.Equal(4, player.gravityInfluence);
		Assert.Contains("gFull", Host.sounds);

		// With a full bar the fall reaches y -1 within 0.5, scores 1 and empties the bar.
		player.fallMan();
		Host.Run(0.5f);
		Assert.Equal(-1f, player.transform.position.y, 3);
		Assert.Equal("1", play.get<Text>("score").text);
		Assert.Equal(0, filler.parts);
		Assert.Contains("gFall", Host.sounds);

		// On an empty bar the player stays at -1, gEmpty plays and the filler turns on disco.
		player.fallMan();
		Assert.Equal(-1f, player.transform.position.y, 3);
		Assert.Contains("gEmpty", Host.sounds);
		Assert.True(play.get<Animator>("energyFiller").GetBool("disco"));
	}

	[Fact]
	public void fallWaitsForReleaseAndShortensOnTheLastLife () {
		play.start("Main", ("model", 1));
		// Model 1: the fall waits 2.9 until releaseFall and then reaches -1 within 0.3; model 99
		// still sits at 0 1.9 after an immediate release and reaches -1 0.3 later.
		player.touchInfluence();
		player.fallMan();
		Host.Run(2.9f);
		player.releaseFall();
		Assert.Equal(0f, player.transform.position.y);
		Host.Run(0.3f);
		Assert.Equal(-1f, player.transform.position.y, 3);

		play.start("Main", ("model", 99));
		player.touchInfluence();
		player.fallMan();
		player.releaseFall();
		Host.Run(1.9f);
		Assert.Equal(0f, player.transform.position.y);
		Host.Run(0.3f);
		Assert.Equal(-1f, player.transform.position.y, 3);
	}

	[Fact]
	public void energyBelowThePlayerOrWithoutBulletsExplodes () {
		play.start("Main", ("model", 1));
		pool.energyRelease();
		itemScript low = pool.energyArray.First(e => e.gameObject.activeSelf);
		// Moved to y 1.7 this energy explodes on the next step, while the one still high explodes
		// only after noBullets is set.
		low.transform.position = new Vector3(2, 1.7f, 0);
		pool.energyRelease();
		itemScript high = pool.energyArray.Last(e => e.gameObject.activeSelf);
		Host.Step();
		Assert.True(low.GetComponent<Animator>().GetBool("boom"));
		Assert.False(high.GetComponent<Animator>().GetBool("boom"));
		player.noBullets = true;
		Host.Step();
		Assert.True(high.GetComponent<Animator>().GetBool("boom"));
	}

	[Fact]
	public void powerUpsLastUntilTheirClockRunsDown () {
		play.start("Main", ("model", 1));
		// Bubble, type 3: gotBubble plays once, shielding follows within 0.4 more, a shot leaves
		// ship health at 3, and a second pickup adds no sound.
		take(3);
		Assert.Contains("gotBubble", Host.sounds);
		Host.Run(0.4f);
		Assert.True(player.shielded);
		Assert.NotNull(scenes.find("bubble"));
		shoot();
		Assert.Equal(3, ship.health);
		take(3);
		Assert.Single(Host.sounds, "gotBubble");

		// Clock, type 2: UniversalSpeed drops to 0.3 and the shell's red channel to 0.5; a second
		// clock plays no second sound.
		take(2);
		Assert.Equal(0.3f, player.UniversalSpeed);
		Assert.Equal(0.5f, play.get<SpriteRenderer>("shipShell").color.r);
		take(2);
		Assert.Single(Host.sounds, "gotClock");

		// Magnet, type 9: energy placed at x 2.4 is pulled to within 0.1 of x 0 in one second.
		take(9);
		Assert.True(player.magnetized);
		pool.energyRelease();
		itemScript pulled = pool.energyArray.First(e => e.gameObject.activeSelf && e.transform.position.y > 5);
		pulled.transform.position = new Vector3(2.4f, 5, 0);
		Host.Run(1);
		Assert.InRange(pulled.transform.position.x, -0.1f, 0.1f);

		// Five more seconds end all three effects: shield and bubble, speed and tint, magnet.
		Host.Run(5);
		Assert.False(player.shielded);
		Assert.Null(scenes.find("bubble"));
		Assert.Equal(1f, player.UniversalSpeed);
		Assert.Equal(Color.white, play.get<SpriteRenderer>("shipShell").color);
		Assert.False(player.magnetized);
		Assert.Null(scenes.find("magnet"));
	}

	[Fact]
	public void itemReleaseGivesABubbleFirstThenTakesTurns () {
		play.start("Main", ("model", 1));
		// After a first bubble, releases cycle 2, 9, 3, and type 1 may stand in for any later one;
		// for i = 4 the check expects turns[(4 - 1) % 3] = 2, or 1.
		int[] turns = {2, 9, 3};
		for (int i = 0; i < 12; i++) {
			pool.itemRelease(false);
			itemScript item = pool.itemArray.First(e => e.gameObject.activeSelf);
			Assert.True(item.itemType == (i == 0 ? 3 : turns[(i - 1) % 3]) || (i > 0 && item.itemType == 1));
			// forcedClean deactivates the item, as smallCallsDoWhatTheySay checks, so First finds
			// the next release.
			item.forcedClean();
		}
		// itemRelease(true) gives type 1 here, with model 1.
		pool.itemRelease(true);
		Assert.Equal(1, pool.itemArray.First(e => e.gameObject.activeSelf).itemType);
	}

	[Fact]
	public void shotsCostLifeUntilTheGameEnds () {
		play.start("Main", ("model", 1));
		take(9);
		// Each shot costs one life with gotHit and rayBoom; at life 1 the model turns to 99.
		shoot();
		Assert.Equal(2, player.life);
		Assert.Contains("gotHit", Host.sounds);
		Assert.NotNull(scenes.find("rayBoom"));
		shoot();
		Assert.Equal(1, player.life);
		Assert.Equal(99, player.model);
		// With model 99 and a type 1 item out, itemRelease(true) gives a type from 4 to 7 instead
		// of 1.
		pool.itemSpecificRelease(1, new Vector3(0, 0, 0));
		pool.itemRelease(true);
		Assert.InRange(pool.itemArray.Last(e => e.gameObject.activeSelf).itemType, 4, 7);

		// Type 4 raises life to 2 with model 11; after a shot, type 11 raises it to 3 with model
		// 3.
		take(4);
		Assert.Equal(2, player.life);
		Assert.Equal(11, player.model);
		shoot();
		take(11);
		Assert.Equal(3, player.life);
		Assert.Equal(3, player.model);

		// Three shots from life 3 end the game: shell and indicator removed, magnet off, noBullets
		// set, gameOver shown and gHit played.
		shoot();
		shoot();
		shoot();
		Assert.Equal(0, player.life);
		Assert.Null(scenes.find("shipShell"));
		Assert.Null(scenes.find("indicator"));
		Assert.False(player.magnetized);
		Assert.True(player.noBullets);
		Assert.NotNull(scenes.find("gameOver"));
		Assert.Contains("gHit", Host.sounds);
	}

	[Fact]
	public void shotPoolsDropRequestsPastTheirSize () {
		play.start("Main", ("model", 1));
		// 36 and 22 requests are more than the shot pools hold, so each pool logs its RESET LOOP
		// line.
		for (int i = 0; i < 36; i++) {pool.shotOneRelease(new Vector3(-2, -5, 0));}
		for (int i = 0; i < 22; i++) {pool.shotTwoRelease(new Vector3(-2, -5, 0), 1);}
		Assert.Contains("shotOne RESET LOOP", Host.log);
		Assert.Contains("shotTwo RESET LOOP", Host.log);
	}

	[Fact]
	public void gameOverShowsTheEndingInTheChosenLanguageWithTheScores () {
		string[] captions = new string[3];
		for (int lang = 0; lang < 3; lang++) {
			// A saved best of 5 survives a recent score of 1; with best 0 both show 1.
			play.start("Main", ("model", 1), ("lang", lang), ("best", lang == 2 ? 5 : 0));
			player.touchInfluence();
			player.releaseFall();
			player.fallMan();
			// The same seed in each pass gives every language the same random draw, so the
			// captions differ only by language.
			Random.InitState(7);
			ship.health = 0;
			Host.Step();
			Assert.StartsWith("go", play.get<SpriteRenderer>("image").sprite.name);
			captions[lang] = play.get<Text>("story").text;
			Assert.Equal("1", play.get<Text>("scoreRecent").text);
			Assert.Equal(lang == 2 ? "5" : "1", play.get<Text>("scoreBest").text);
		}
		// All three captions must be non-empty and different from each other.
		Assert.Equal(3, captions.Distinct().Count(c => c != ""));
	}

	[Fact]
	public void starAddsToTheBalanceAndGoesBackToThePool () {
		play.start("Main", ("model", 1), ("star", 6));
		Assert.Equal("006", play.get<Text>("stars").text);
		// A star at y 1.8 is collected within 1.5: the saved balance goes from 6 to 7, getStar
		// plays and the star leaves the scene.
		pool.starRelease(new Vector3(0, 1.8f, 0));
		Host.Run(1.5f);
		Assert.Equal(7, PlayerPrefs.GetInt("star"));
		Assert.Contains("getStar", Host.sounds);
		Assert.Null(scenes.find("star"));
		Assert.Equal("007", play.get<Text>("stars").text);

		PlayerPrefs.SetInt("star", 42);
		// economyTalks shows the saved balance tinted pinkColor and returns to white within 0.2;
		// 100 needs no padding.
		player.economyTalks();
		Assert.Equal("042", play.get<Text>("stars").text);
		Assert.Equal(player.pinkColor, play.get<Text>("stars").color);
		Host.Run(0.2f);
		Assert.Equal(Color.white, play.get<Text>("stars").color);
		PlayerPrefs.SetInt("star", 100);
		player.economyTalks();
		Assert.Equal("100", play.get<Text>("stars").text);
	}

	[Fact]
	public void sparkleStandsStillWhilePausedAndLeavesAboveEight () {
		play.start("Main", ("model", 1));
		pool.starRelease(new Vector3(2.5f, 6, 0));
		Host.Run(0.5f);
		// While paused the sparkle keeps its height; once unpaused it is gone within 4 and the
		// balance stays 0.
		player.paused = true;
		Host.Step();
		float y = scenes.find("sparkle").transform.position.y;
		Host.Run(1);
		Assert.Equal(y, scenes.find("sparkle").transform.position.y);
		player.paused = false;
		Host.Run(4);
		Assert.Null(scenes.find("star"));
		Assert.Equal(0, PlayerPrefs.GetInt("star"));
	}

	[Fact]
	public void resetRestartsTheRunAndLevelsWrap () {
		play.start("Main", ("model", 2), ("stage", 1));
		player.touchInfluence();
		player.releaseFall();
		player.fallMan();
		Host.Run(0.5f);
		// After a scored fall, health 0 followed by reset = true restores the shell, position
		// zero, score 0, model 2, life 3 and gravity 0.
		ship.health = 0;
		Host.Step();
		player.reset = true;
		Host.Step();
		Assert.NotNull(scenes.find("shipShell"));
		Assert.Equal(Vector3.zero, player.transform.position);
		Assert.Equal("0", play.get<Text>("score").text);
		Assert.Equal(2, player.model);
		Assert.Equal(3, player.life);
		Assert.Equal(0, player.gravityInfluence);
		// From stage 1, eight nextLevel calls reach 9 and the ninth wraps back to 1.
		for (int i = 0; i < 8; i++) {player.nextLevel();}
		Assert.Equal(9, player.levelIs());
		player.nextLevel();
		Assert.Equal(1, player.levelIs());
	}

	[Fact]
	public void enemiesComeFromThePoolUntilAllFiveAreOut () {
		play.start("Main", ("model", 1));
		// Five releases use every pooled enemy, each active and conjuring with the last type
		// given; a sixth logs enemy RESET LOOP.
		for (int i = 0; i < 5; i++) {pool.enemyRelease(new Vector3(i, 0, 0), true, false, true, 2);}
		Assert.All(pool.enemyArray, e => Assert.True(e.gameObject.activeSelf && e.GetComponent<Animator>().GetBool("conjure")));
		Assert.Equal(2, pool.enemyArray[4].enemyType);
		pool.enemyRelease(Vector3.zero, true, false, true, 2);
		Assert.Contains("enemy RESET LOOP", Host.log);
	}

	[Fact]
	public void smallCallsDoWhatTheySay () {
		play.start("Main", ("model", 1));
		player.enemyKilled(true);
		player.enemyKilled(false);
		// enemyKilled(true) plays bHit and false plays eHit; with soundOff set to 1 no sound is
		// added.
		Assert.Equal(new[] {"bHit", "eHit"}, Host.sounds);
		PlayerPrefs.SetInt("soundOff", 1);
		player.enemyKilled(true);
		Assert.Equal(2, Host.sounds.Count);

		play.get<Animator>("readyGauge").SetBool("rT", true);
		play.get<readyGaugeScript>("readyGauge").stop();
		Assert.False(play.get<Animator>("readyGauge").GetBool("rT"));
		player.vdsDesactivateView();
		Assert.False(play.get<SpriteRenderer>("view").enabled);
		player.vdsActivateView();
		Assert.True(play.get<SpriteRenderer>("view").enabled);
		pool.energyRelease();
		pool.energyArray.First(e => e.gameObject.activeSelf).forcedClean();
		Assert.DoesNotContain(pool.energyArray, e => e.gameObject.activeSelf);
	}

	[Fact]
	public void powerUpsReportNoAchievementWithTheEmptyIds () {
		play.start("Main", ("model", 1));
		// Picking up all three power-ups plays their sounds but writes no log line containing
		// "achiev".
		take(2);
		take(3);
		take(9);
		Assert.Contains("gotMagnet", Host.sounds);
		Assert.DoesNotContain(Host.log, l => l.Contains("achiev"));
	}
}
