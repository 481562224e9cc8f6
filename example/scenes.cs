/*
 * Builds the "Language" and "Main" scenes for the host and turns a named object into a simulated
 * finger press. register stores each builder in Host.scenes, where Host.Load looks it up. Each
 * builder makes the camera first, then builds objects through make, sprite, animated, button and
 * text, and hands the parts straight to script fields. Templates the game copies are taken out of
 * the live scene with prefab once their children exist.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scenes "Language" and "Main" as the editor would, every field the scripts
/// read wired; sprites and clips are blank placeholders named after their field. Touches go through the
/// camera as a finger's would.
/// </summary>
public static class scenes {

	/// <summary>
	/// Must run before Host.Load, which calls the builder stored under the scene's name.
	/// </summary>
	public static void register () {
		Host.scenes["Language"] = language;
		Host.scenes["Main"] = main;
	}

	/// <summary>
	/// Only active objects count, and prefabs are no longer in Host.objects; null comes back when
	/// nothing matches.
	/// </summary>
	public static GameObject find (string name) {
		return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public static void hold (string name, float seconds) {
		// An unknown or inactive name makes find return null, so this throws, and Program prints
		// the error.
		press(find(name).transform.position, seconds);
	}

	// A touch that begins at a point of the world, stays still for the given time, and ends there.
	public static void press (Vector3 at, float seconds) {
		Vector2 screen = Camera.main.WorldToScreenPoint(at);
		touch(TouchPhase.Began, screen);
		// Stationary frames are the time in frames, rounded: 0.5 s at 1/60 s gives 30, so with
		// Began and Ended the press spans 32 frames, while a tap of 0 s sends Began and Ended on
		// consecutive frames.
		for (int i = 0; i < System.Math.Round(seconds / Host.frameTime); i++) {
			touch(TouchPhase.Stationary, screen);
		}
		touch(TouchPhase.Ended, screen);
	}

	static void touch (TouchPhase phase, Vector2 screen) {
		// Each touch is seen by exactly one Step, then cleared so the next frame has none.
		Host.touches.Add(new Touch { phase = phase, position = screen });
		Host.Step();
		Host.touches.Clear();
	}

	static void language () {
		camera();
		GameObject screen = make("language", null, 0, 0);
		screen.AddComponent<Animator>();
		screen.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
		languageScript lS = wire(screen.AddComponent<languageScript>());
		lS.c0 = Color.white;
		lS.c1 = new Color(0.4f, 0.4f, 0.4f, 1);
		// Each language button gets a collider for touches and a renderer that the script
		// receives.
		lS.UK = sprite(button("ENG", screen, -1.5f, 0));
		lS.ES = sprite(button("SPA", screen, 0, 0));
		lS.BR = sprite(button("BRA", screen, 1.5f, 0));
		lS.sign = sprite(make("sign", screen, 0, 2));
		lS.signChanger = lS.sign.gameObject.AddComponent<Animator>();
		lS.loadingBar = make("loadingBar", screen, 0, -2);
		sprite(lS.loadingBar);
		GameObject thanks = button("thanks", screen, 0, -4);
		thanks.tag = "bThanks";
		sprite(thanks);
		lS.credithanks = text("credits", screen, "", 0, -4.6f);
	}

	static void main () {
		camera();
		GameObject dj = make("dj", null, 0, 0);
		dj.tag = "dj";
		dj.AddComponent<AudioSource>();
		dj.AddComponent<djScript>();
		make("googleplay", null, 0, 0).AddComponent<googleplay>();
		animated("readyGauge", null, 0, -4.5f).AddComponent<readyGaugeScript>();

		GameObject stage = make("stage", null, 0, 0);
		stage.AddComponent<Animator>();
		bgScript bg = stage.AddComponent<bgScript>();
		// The player is a child of the stage so bgScript's GetComponentInChildren finds its
		// playerScript; the Player tag is how the other scripts find it.
		GameObject player = make("player", stage, 0, 0);
		player.tag = "Player";
		playerScript pS = wire(player.AddComponent<playerScript>());
		pS.pinkColor = new Color(1, 0.4f, 0.7f, 1);
		pS.zAxisRot = make("zAxisRot", player, 0, 0);
		// The ship sits above the height below which energy explodes (player + 1.8) and reaches
		// the one the magnet pulls energy to (player + 4).
		pS.shipShell = animated("shipShell", pS.zAxisRot, 0, 3.4f);
		pS.shipShell.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
		shipShellScript shell = wire(pS.shipShell.AddComponent<shipShellScript>());
		shell.energyFiller = animated("energyFiller", stage, -2, 4.6f);
		shell.energyFiller.AddComponent<fillerScript>();
		shell.rayBoom = prefab(animated("rayBoom", null, 0, 0));
		pS.indicator = animated("indicator", player, 0, 0);
		pS.pilotCabinet = animated("pilotCabinet", player, 0, 0.3f).GetComponent<Animator>();
		pS.playerDirection = make("playerDirection", player, 0, 0).AddComponent<Animator>();
		pS.bubble = animated("bubble", pS.shipShell, 0, 0);
		pS.bubble.AddComponent<bubbleScript>();
		// The bubble, magnet and burst start hidden; their scripts hide them again when their time
		// ends.
		pS.bubble.SetActive(false);
		pS.clock = make("clock", player, 0, 0);
		pS.clock.AddComponent<clockScript>().one = new Color(0.5f, 0.7f, 1, 1);
		pS.magnet = animated("magnet", player, 0, 4);
		pS.magnet.AddComponent<magnetScript>();
		pS.magnet.SetActive(false);
		pS.coupeLeBurst = animated("burst", player, 0, 0);
		pS.coupeLeBurst.AddComponent<burstScript>();
		pS.coupeLeBurst.SetActive(false);
		animated("view", player, 0, 1).AddComponent<viewDicScript>();
		pS.score = text("score", stage, "0", 0, 4.6f).gameObject;
		pS.starsCount = text("stars", stage, "000", 2, 4.6f);
		pS.shipShellBoom = prefab(animated("shipShellBoom", null, 0, 0));
		pS.cowboyBoom = prefab(animated("cowboyBoom", null, 0, 0));

		poolScript pool = make("pool", stage, 0, 0).AddComponent<poolScript>();
		pool.gameStageTransform = stage.transform;
		pool.item = animated("item", null, 0, 0);
		pool.item.tag = "item";
		pool.item.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		pool.item.AddComponent<itemScript>().c1 = Color.white;
		pool.star = make("star", null, 0, 0);
		GameObject sparkle = make("sparkle", pool.star, 0, 0);
		sparkle.tag = "star";
		sprite(sparkle);
		sparkle.AddComponent<Rigidbody2D>();
		sparkle.AddComponent<CircleCollider2D>().radius = 0.2f;
		sparkle.AddComponent<getStarScript>();
		// starKiller's Awake runs inside AddComponent and looks up the sparkle's getStarScript, so
		// the sparkle must already carry it.
		pool.star.AddComponent<starKiller>();
		pool.shot1 = shot("shot1");
		pool.shot2 = shot("shot2");
		pool.enemy = animated("enemy", null, 0, 0);
		pool.enemy.AddComponent<enemyScript>();
		// Prefab walks the children present at the call, so this comes after the sparkle is
		// attached.
		foreach (GameObject p in new[] {pool.item, pool.star, pool.enemy}) {prefab(p);}

		GameObject end = make("gameOver", null, 0, 0);
		gameOver gO = wire(end.AddComponent<gameOver>());
		gO.image = sprite(make("image", end, 0, 1));
		gO.story = text("story", end, "", 0, -1);
		gO.scoreRecent = text("scoreRecent", end, "0", -1, -2);
		gO.scoreBest = text("scoreBest", end, "0", 1, -2);
		// Hidden until bgScript.prepareGO activates it.
		end.SetActive(false);
		bg.gameOverScreen = end;
	}

	static void camera () {
		GameObject c = make("camera", null, 0, 0);
		c.tag = "MainCamera";
		c.AddComponent<Camera>();
	}

	static GameObject make (string name, GameObject parent, float x, float y) {
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x and y are relative to it: shipShell at (0,
		// 3.4) under zAxisRot, player and stage, all at the origin, ends at world (0, 3.4).
		if (parent != null) {go.transform.parent = parent.transform;}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static SpriteRenderer sprite (GameObject go) {
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		// Named after its object, so the printed screen shows that name as the sprite.
		r.sprite = new Sprite { name = go.name };
		return r;
	}

	static GameObject animated (string name, GameObject parent, float x, float y) {
		GameObject go = make(name, parent, x, y);
		sprite(go);
		go.AddComponent<Animator>();
		return go;
	}

	static GameObject button (string name, GameObject parent, float x, float y) {
		GameObject go = make(name, parent, x, y);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static GameObject shot (string name) {
		GameObject go = button(name, null, 0, 0);
		go.tag = "bullet";
		// Shots are tagged bullet with a 0.2 square box and leave the scene as templates.
		go.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		sprite(go);
		go.AddComponent<bulletsAndRayScript>();
		return prefab(go);
	}

	static GameObject prefab (GameObject go) {
		Host.Prefab(go);
		return go;
	}

	static Text text (string name, GameObject parent, string value, float x, float y) {
		Text t = make(name, parent, x, y).AddComponent<Text>();
		t.text = value;
		return t;
	}

	// Every Sprite and AudioClip field gets a blank placeholder named after the field.
	static T wire<T> (T script) {
		// typeof(T) is the static type passed in, and GetFields() with no flags lists only public
		// fields, so private Sprite or AudioClip fields stay unset; assignments made after wire
		// override the placeholders.
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(Sprite)) {f.SetValue(script, new Sprite { name = f.Name });}
			if (f.FieldType == typeof(AudioClip)) {f.SetValue(script, new AudioClip { name = f.Name });}
		}
		return script;
	}
}
