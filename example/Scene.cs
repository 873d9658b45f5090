// The example's scene: the objects that the game's Unity scene would hold, built in code from the
// components in src/ with their fields set, as the engine would load them.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every object of the example is made here; each menu builder returns its screen so BuildObjects
/// can store it in a UIManager field, and the small helpers set the fields an engine would load.
/// </summary>
public static class Scene
{
	/// <summary>The remote-config web app's address; unset, the load fails as it would offline.</summary>
	public static string sheetUrl = Environment.GetEnvironmentVariable("SHEET_SERVER_URL") ?? string.Empty;
	/// <summary>
	/// Key and sheet name go, with sheetUrl, into one GSFUData shared by RemoteConfig and
	/// RemoteEnvironment.
	/// </summary>
	public const string sheetKey = "local-sheet";
	public const string sheetName = "Config";

	/// <summary>
	/// The parent is set first, then the tag, then the active state, so an object made with active
	/// false is inactive from the start; a null tag leaves the default tag.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		if (tag != null)
			go.tag = tag;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	/// <summary>
	/// A button is any object with a BoxCollider: Program.Find prefers such objects, Program.Screen
	/// lists them under buttons, and Program's touch lines send them OnPress and OnClick.
	/// </summary>
	static GameObject Button(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		Add<BoxCollider>(go);
		return go;
	}

	/// <summary>
	/// With the default empty text the label stays off the printed screen until a script fills it,
	/// since Program.Collect skips empty labels.
	/// </summary>
	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(Obj(name, parent));
		label.text = text;
		return label;
	}

	/// <summary>
	/// An empty sprite name prints as the bare object name; a set one prints as, e.g., Logo(logo).
	/// </summary>
	static UISprite Sprite(string name, GameObject parent, string spriteName = "")
	{
		UISprite sprite = Add<UISprite>(Obj(name, parent));
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>A fade that the label's script plays itself, kept out of the screens' tweens.</summary>
	static TweenAlpha Fade(Component widget, float from, float to, float duration)
	{
		// The tween starts disabled and is sampled at 0, so the widget takes the from alpha at
		// once: a fade from 0 hides the widget from Program.Screen, which needs alpha above 0.01
		// for labels and 0.5 for sprites, until its script plays it, while a fade from 1, as for
		// the lives, leaves it shown.
		widget.gameObject.tag = "IgnoreTween";
		TweenAlpha tween = Add<TweenAlpha>(widget.gameObject);
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.enabled = false;
		tween.Sample(0f, false);
		return tween;
	}

	/// <summary>
	/// Clips default to one second; only the music (120) and the crowd ambience (60) are longer.
	/// </summary>
	static AudioClip Clip(string name, float length = 1f) { return new AudioClip(name, length); }

	static void ShowMenu(GameObject button, UIManager.UI ui)
	{
		Add<UIButtonShowMenu>(button).ui = ui;
	}

	static void Action(GameObject button, UIButtonGameManager.Action action)
	{
		Add<UIButtonGameManager>(button).action = action;
	}

	public static void Build()
	{
		// BuildObjects is not called here; it is handed to Engine.Load.
		Engine.Load(BuildObjects);
	}

	/// <summary>
	/// Builds in a fixed order: managers and audio, services, the world and cameras, themes, then
	/// the screens, which are stored in UIManager fields and wired to components made earlier, such
	/// as the SFX source and the Hovel ad handler.
	/// </summary>
	static void BuildObjects()
	{
		// Managers
		GameObject managers = Obj("GameManager");
		Add<GameManager>(managers);
		GameObject uiRoot = Obj("UI Root");
		// UIManager sits under UI Root; the UIRoot component itself is added to that object only
		// just before the screens are built.
		UIManager ui = Add<UIManager>(Obj("UIManager", uiRoot));

		// Each Level carries the message shown at game over; only Timed gets a time limit, copied
		// from GameTimer.startTime.
		Level classic = Add<Level>(Obj("Classic"));
		classic.gameOverMessage = "Wrong landing!";
		Level arcade = Add<Level>(Obj("Arcade"));
		arcade.gameOverMessage = "No lives left!";
		Level timed = Add<Level>(Obj("Timed"));
		timed.gameOverMessage = "Time is up!";
		timed.timeLimit = GameTimer.startTime;

		GameObject sound = Obj("SoundManager");
		Add<AudioSource>(sound);
		// SoundManager shares its object with an AudioSource and SoundGameOver, while SFX, Music
		// and Atmos each get a child with its own source; music and ambience loop, the SFX source
		// does not.
		SoundManager soundManager = Add<SoundManager>(sound);
		Add<SoundGameOver>(sound).LostSound = Clip("lost");
		GameObject sfx = Obj("SFX", sound);
		soundManager.sfx = Add<AudioSource>(sfx);
		Add<SoundSFX>(sfx);
		GameObject music = Obj("Music", sound);
		soundManager.music = Add<AudioSource>(music);
		soundManager.music.loop = true;
		Add<MusicPitch>(music);
		soundManager.atmos = Add<AudioSource>(Obj("Atmos", sound));
		soundManager.atmos.loop = true;
		soundManager.clipMusic = Clip("music", 120f);
		soundManager.clipAtmos = Clip("crowd-ambience", 60f);
		soundManager.clipsFlips = new List<AudioClip> { Clip("whoosh1"), Clip("whoosh2") };
		soundManager.clipsYeeHa = new List<AudioClip> { Clip("yee-ha") };
		soundManager.clipsApplause = new List<AudioClip> { Clip("applause") };
		soundManager.clipBounce = Clip("bounce");
		soundManager.clipAchievement = Clip("achievement");
		// Plays the game-over clip on the OnGameOver action, without looping.
		SoundSwitcher switcher = Add<SoundSwitcher>(Obj("GameOverSound"));
		switcher.action = SoundSwitcher.Action.OnGameOver;
		switcher.audioClip = Clip("game-over");
		switcher.loop = false;

		GameObject audio = Obj("Audio");
		// Each clip player gets its own child and AudioSource; only the landing player has a
		// further field set, minRating 5.
		PlayAudio<PlayAudioOnLevelLoaded>(audio, "LevelLoadedAudio", "get-ready");
		PlayAudio<PlayAudioOnScoreChanged>(audio, "ScoreAudio", "score");
		PlayAudio<PlayAudioOnMilestone>(audio, "MilestoneAudio", "milestone");
		PlayAudio<PlayAudioOnBestScore>(audio, "BestScoreAudio", "new-best");
		PlayAudio<PlayAudioOnPlayerLanded>(audio, "PerfectLandingAudio", "cheer").minRating = 5;
		PlayAudio<PlayAudioOnAchievementUnlocked>(audio, "AchievementAudio", "fanfare");

		Add<PlayGameServicesX>(Obj("PlayGameServices"));
		Add<PlayGameAchievements>(Obj("PlayGameAchievements"));
		Add<AchievementManager>(Obj("AchievementManager"));
		// BottomBouncer is tied to a gameOverAt of 0.
		AchievementGameOverAt zeroScore = Add<AchievementGameOverAt>(Obj("BottomBouncerAchievement"));
		zeroScore.achievement = PlayGameAchievements.Achievement.BottomBouncer;
		zeroScore.gameOverAt = 0;

		GameObject ads = Obj("AdManager");
		Add<AdManager>(ads);
		// The Hovel handler is the one ad handler built here; all three interstitial triggers are
		// on, and it is also handed to the options screen's debug view and given its ad window at
		// the end of BuildObjects.
		HovelAdsHandler hovel = Add<HovelAdsHandler>(ads);
		hovel.showInterstitialOnStart = true;
		hovel.showInterstitialOnEscape = true;
		hovel.showInterstitialOnApplicationPause = true;
		Add<AdBannerFrameRateThreshold>(ads);

		Add<BillingManager>(Obj("BillingManager"));
		IAPManager iap = Add<IAPManager>(Obj("IAPManager"));
		// Two products: nonConsumable2 marked non-consumable and consumable1 marked consumable.
		iap.products = new List<IAPManagerProduct> {
			new IAPManagerProduct { productId = BillingManager.nonConsumable2, isNonConsumable = true },
			new IAPManagerProduct { productId = BillingManager.consumable1, isNonConsumable = false },
		};

		// One GSFUData object fills the Android and Apple slots of both components, so all four
		// read the same url, key and sheet.
		GSFUData webApp = new GSFUData { url = sheetUrl, sheetKey = sheetKey, sheetName = sheetName };
		GSFUObscuredPrefs remoteConfig = Add<GSFUObscuredPrefs>(Obj("RemoteConfig"));
		remoteConfig.androidWebApp = webApp;
		remoteConfig.appleWebApp = webApp;
		remoteConfig.loadOnApplicationPause = true;
		GSFUEnvironment environment = Add<GSFUEnvironment>(Obj("RemoteEnvironment"));
		environment.androidWebApp = webApp;
		environment.appleWebApp = webApp;

		Add<InputManager>(Obj("InputManager"));
		Add<LocalizationX>(Obj("LocalizationX"));
		Add<LocalyticsX>(Obj("LocalyticsX"));
		Add<GoogleAnalytics>(Obj("GoogleAnalytics"));
		Add<GameServicesManager>(Obj("GameServicesManager"));
		Add<ReviewManager>(Obj("ReviewManager"));
		Add<SocialManager>(Obj("SocialManager"));

		// The world: the player on the trampoline, the camera that follows it, and the clouds
		GameObject world = Obj("World");
		// Tagged Player; the shadow and the camera both take this transform as their target.
		GameObject player = Obj("Player", world, true, "Player");
		Add<Player>(player);
		Add<Trampoline>(Obj("Trampoline", world));
		ScaleToObjectDistance shadow = Add<ScaleToObjectDistance>(Obj("Shadow", world));
		shadow.target = player.transform;
		// The cursor starts at x -3000, far outside the camera's view, so Program.Screen leaves it
		// out.
		Add<InputCursor>(Obj("Cursor", world)).transform.SetX(-3000f);
		// Two clouds at heights 8 and 20, both at local x 2 and z 5.
		Cloud(world, "Cloud1", 8f);
		Cloud(world, "Cloud2", 20f);

		// The MainCamera tag is what lets Camera.main, used by Program.Screen, find this camera.
		GameObject cameraObject = Obj("GameCamera", null, true, "MainCamera");
		cameraObject.transform.localPosition = new Vector3(0f, 5f, -10f);
		Camera camera = Add<Camera>(cameraObject);
		Add<AudioSource>(cameraObject);
		Add<SoundSFX>(cameraObject);
		camera.orthographicSize = 5f;
		Add<GameCamera>(cameraObject);
		// Follows the player from the bottom-center anchor, one unit up, with constrainX set.
		SmoothFollow follow = Add<SmoothFollow>(cameraObject);
		follow.target = player.transform;
		follow.anchor = SmoothFollow.Anchor.BottomCenter;
		follow.offset = new Vector3(0f, 1f, 0f);
		follow.constrainX = true;
		UIThemeCamera themeCamera = Add<UIThemeCamera>(cameraObject);
		themeCamera.label = Theme.Label.background1;

		GameObject root2D = Obj("Root2D");
		GameObject hudCamera = Obj("HudCamera", root2D);
		Add<Camera>(hudCamera);
		Add<Camera2D>(hudCamera);
		// Corner anchors on the HUD camera, each offset half a unit inward: top-left moves right
		// and down, bottom-right moves left and up.
		Anchor(root2D, "TopLeftCorner", hudCamera, SmoothFollow.Anchor.TopLeft, new Vector3(0.5f, -0.5f, 0f));
		Anchor(root2D, "BottomRightCorner", hudCamera, SmoothFollow.Anchor.BottomRight, new Vector3(-0.5f, 0.5f, 0f));
		Add<Root2D>(root2D);

		// Themes
		GameObject themes = Obj("ThemeManager");
		// DaySky lives in the world but is listed in the Day theme's gameObjects, as NightSky is
		// in Night's; Night sets only background1, leaving its other colours at their defaults.
		GameObject sky = Obj("DaySky", world);
		UIThemeSprite skySprite = Add<UIThemeSprite>(sky);
		Add<SpriteRenderer>(sky);
		skySprite.label = Theme.Label.foreground2;
		Theme day = Add<Theme>(Obj("Day", themes));
		day.name = "Day";
		day.foreground1 = new Color(1f, 1f, 1f);
		day.foreground2 = new Color(0.6f, 0.8f, 1f);
		day.background1 = new Color(0.4f, 0.7f, 1f);
		day.color1 = new Color(1f, 0.8f, 0f);
		day.texture1 = new Texture("day-backdrop");
		day.gameObjects = new List<GameObject> { sky };
		Theme night = Add<Theme>(Obj("Night", themes));
		night.name = "Night";
		night.background1 = new Color(0.05f, 0.05f, 0.2f);
		night.gameObjects = new List<GameObject> { Obj("NightSky", world) };
		ThemeManager themeManager = Add<ThemeManager>(themes);
		themeManager.themes = new List<Theme> { day, night };

		// The menus
		UIRoot root = Add<UIRoot>(uiRoot);

		// Every screen but MainMenu is created inactive; MainMenu gets the SFX source for its
		// click sound.
		ui.uiMenu = MainMenu(uiRoot, soundManager.sfx);
		ui.uiGameModes = GameModes(uiRoot, classic, arcade, timed);
		ui.uiGameMain = GameMain(uiRoot, root);
		ui.uiGameMenu = GameMenu(uiRoot);
		ui.uiGamePause = GamePause(uiRoot);
		ui.uiGameOver = GameOver(uiRoot);
		ui.uiOptions = Options(uiRoot, hovel);
		ui.uiSignIn = Dialog(uiRoot, "SignIn", "Sign in to play Arcade and to keep your scores.");
		Add<UIButtonSignIn>(Button("SignInButton", ui.uiSignIn));
		ui.uiSignIn2 = Dialog(uiRoot, "SignIn2", "Sign in to keep your scores on the leaderboards.");
		Add<UIButtonSignIn>(Button("SignIn2Button", ui.uiSignIn2));
		// Rate's back button is RateLater, leading to Rate2, and Quit's is QuitNo, leading to
		// MainMenu; the other dialogs get NAMEBack, leading to the previous screen.
		ui.uiRate = Dialog(uiRoot, "Rate", "Enjoying the game? Please rate it!", "RateLater", UIManager.UI.Rate2);
		Add<UIButtonRate>(Button("RateNow", ui.uiRate));
		ui.uiRate2 = Dialog(uiRoot, "Rate2", "Rate it now or later?");
		Add<UIButtonAskForReview>(Button("AskForReview", ui.uiRate2));
		ui.uiQuit = Dialog(uiRoot, "Quit", "Quit the game?", "QuitNo", UIManager.UI.MainMenu);
		Add<UIButtonQuit>(Button("QuitYes", ui.uiQuit));
		ui.uiNoConnection = Dialog(uiRoot, "NoConnection", "No connection. Please check your network.");
		ui.uiUpgade = Dialog(uiRoot, "Upgrade", "Remove the ads and unlock all modes.");
		// Buy uses a UIEventListener callback rather than a component and buys nonConsumable1.
		UIEventListener.Get(Button("Buy", ui.uiUpgade)).onClick = go => BillingManager.instance.PurchaseProduct(BillingManager.Product.nonConsumable1);
		ui.uiHelp = Tutorial(uiRoot);
		// The Hovel window is a Menu-tagged screen kept by the ad handler, not by UIManager.
		hovel.HovelAdWindow = HovelWindow(uiRoot);
	}

	/// <summary>
	/// Returns the new component so the caller can set more fields, as with the cheer's minRating.
	/// </summary>
	static T PlayAudio<T>(GameObject parent, string name, string clip) where T : PlayAudioClip, new()
	{
		GameObject go = Obj(name, parent);
		Add<AudioSource>(go);
		T play = Add<T>(go);
		play.clip = Clip(clip);
		return play;
	}

	static void Cloud(GameObject world, string name, float y)
	{
		GameObject cloud = Obj(name, world);
		cloud.transform.localPosition = new Vector3(2f, y, 5f);
		Add<Cloud>(cloud);
	}

	static void Anchor(GameObject root, string name, GameObject cam, SmoothFollow.Anchor place, Vector3 offset)
	{
		Anchor2D anchor = Add<Anchor2D>(Obj(name, root));
		anchor.targetCamera = cam.GetComponent<Camera>();
		anchor.anchor = place;
		anchor.offset = offset;
	}

	/// <summary>
	/// The Menu tag is what Program.Screen looks for; a screen starts inactive unless asked
	/// otherwise.
	/// </summary>
	static GameObject Screen(GameObject root, string name, bool active = false)
	{
		return Obj(name, root, active, "Menu");
	}

	static GameObject MainMenu(GameObject root, AudioSource sfx)
	{
		GameObject menu = Screen(root, "MainMenu", true);
		UILabel title = Label("Title", menu, "Flip and land!");
		// The pulse lasts 2 seconds with repeatRate 0.25; the second field is reached through
		// GetComponent because Add's result went to the first.
		Add<UIWidgetPulse>(title.gameObject).duration = 2f;
		title.GetComponent<UIWidgetPulse>().repeatRate = 0.25f;
		Add<UIThemeWidget>(title.gameObject).label = Theme.Label.foreground1;
		UITexture backdrop = Add<UITexture>(Obj("Backdrop", menu));
		Add<UITextureTheme>(backdrop.gameObject).label = Theme.Label.texture1;
		UISprite logo = Sprite("Logo", menu, "logo");
		Add<UIWidgetTheme>(logo.gameObject).label = Theme.Label.color1;
		// Only PlayFreestyle plays a click sound, through the shared SFX source; it starts Classic
		// mode, while the other two start Arcade and Timed.
		UIButtonPlaySound click = Add<UIButtonPlaySound>(PlayButton(menu, "PlayFreestyle", GameManager.GameMode.Classic));
		click.audioClip = Clip("click");
		click.audioSource = sfx;
		PlayButton(menu, "PlayArcade", GameManager.GameMode.Arcade);
		PlayButton(menu, "PlayTimed", GameManager.GameMode.Timed);
		ShowMenu(Button("Modes", menu), UIManager.UI.GameModes);
		ShowMenu(Button("Options", menu), UIManager.UI.Options);
		Add<UIButtonShowLeaderboards>(Button("Leaderboards", menu));
		Add<UIButtonShowAchievements>(Button("Achievements", menu));
		Add<UIButtonSignIn>(Button("SignIn", menu));
		Add<UIButtonRate>(Button("Rate", menu));
		Add<UIButtonShare>(Button("Share", menu));
		Add<UIButtonShowMoreApps>(Button("MoreApps", menu));
		Add<UIButtonOpenURL>(Button("Website", menu));
		ShowMenu(Button("Quit", menu), UIManager.UI.Quit);

		UILabelBestScore best = Add<UILabelBestScore>(Label("BestScore", menu).gameObject);
		best.prefix = "Best ";
		Stat(menu, "StatsLastScore", UILabelStats.Stat.LastScore);
		Stat(menu, "StatsBestScore", UILabelStats.Stat.BestScore);
		Stat(menu, "StatsBackFlips", UILabelStats.Stat.TotalBackFlips);
		Stat(menu, "StatsFrontFlips", UILabelStats.Stat.TotalFrontFlips);
		Stat(menu, "StatsMaxHeight", UILabelStats.Stat.MaxHeight);

		GameObject special = Obj("Special", menu);
		// UIActiveSpecialButton holds four buttons: sign in, Upgrade, Rate and the tutorial.
		UIActiveSpecialButton specialButton = Add<UIActiveSpecialButton>(special);
		specialButton.signInButton = Button("SpecialSignIn", special);
		Add<UIButtonSignIn>(specialButton.signInButton);
		specialButton.upgradeButton = Button("SpecialUpgrade", special);
		ShowMenu(specialButton.upgradeButton, UIManager.UI.Upgrade);
		specialButton.rateButton = Button("SpecialRate", special);
		ShowMenu(specialButton.rateButton, UIManager.UI.Rate);
		specialButton.helpButton = Button("SpecialHelp", special);
		ShowMenu(specialButton.helpButton, UIManager.UI.GameTutorial);

		// The promo label is the one target of a remote-config switch keyed SHOW_PROMO.
		GSFUEnableObject promo = Add<GSFUEnableObject>(Obj("PromoSwitch", menu));
		promo.key = "SHOW_PROMO";
		promo.targets = new List<GameObject> { Label("Promo", menu, "New: Timed mode!").gameObject };
		return menu;
	}

	static GameObject PlayButton(GameObject menu, string name, GameManager.GameMode mode)
	{
		GameObject button = Button(name, menu);
		Add<UIButtonPlay>(button).gameMode = mode;
		return button;
	}

	static void Stat(GameObject parent, string name, UILabelStats.Stat stat)
	{
		Add<UILabelStats>(Label(name, parent).gameObject).stat = stat;
	}

	static GameObject GameModes(GameObject root, Level classic, Level arcade, Level timed)
	{
		GameObject modes = Screen(root, "GameModes");
		Add<UILabelLevelName>(Label("LevelName", modes).gameObject);
		// The three Select buttons each carry one Level; PlaySelected sends GamePlay and ModesBack
		// returns to the main menu.
		Add<UIButtonSetLevel>(Button("SelectFreestyle", modes)).level = classic;
		Add<UIButtonSetLevel>(Button("SelectArcade", modes)).level = arcade;
		Add<UIButtonSetLevel>(Button("SelectTimed", modes)).level = timed;
		Action(Button("PlaySelected", modes), UIButtonGameManager.Action.GamePlay);
		ShowMenu(Button("ModesBack", modes), UIManager.UI.MainMenu);
		return modes;
	}

	static GameObject GameMain(GameObject root, UIRoot uiRoot)
	{
		GameObject main = Screen(root, "GameMain");
		Add<UILabelLevelName>(Label("LevelName", main).gameObject);
		Add<UILabelGameMode>(Label("GameMode", main).gameObject);
		Add<UISpriteGameMode>(Sprite("GameModeIcon", main).gameObject);
		GameObject panel = Obj("ScorePanel", main);
		// The score panel slides from y 40 to 0 in 0.3 seconds, disabled until started.
		TweenPositionY slide = Add<TweenPositionY>(panel);
		slide.from = 40f;
		slide.to = 0f;
		slide.duration = 0.3f;
		slide.enabled = false;
		Add<UILabelScore>(Label("Score", panel).gameObject).prefix = "Score ";
		Add<UILabelHeight>(Label("Height", panel).gameObject);

		GameObject controls = Obj("Controls", main);
		UIAdMobOffset offset = Add<UIAdMobOffset>(controls);
		offset.uiRoot = uiRoot;
		Add<UIButtonFlip>(Button("FlipBack", controls)).flipDirection = Player.FlipDirection.Back;
		Add<UIButtonFlip>(Button("FlipFront", controls)).flipDirection = Player.FlipDirection.Front;

		UILabel flip = Label("FlipMessage", main);
		UILabelFlipMessage flipMessage = Add<UILabelFlipMessage>(flip.gameObject);
		flipMessage.label = flip;
		flipMessage.tweenAlpha = Fade(flip, 0f, 1f, 0.2f);
		UILabel rating = Label("RatingMessage", main);
		UILabelRatingMessage ratingMessage = Add<UILabelRatingMessage>(rating.gameObject);
		ratingMessage.label = rating;
		ratingMessage.tweenAlpha = Fade(rating, 0f, 1f, 0.2f);
		UILabel points = Label("PointsMessage", main);
		UILabelPointsMessage pointsMessage = Add<UILabelPointsMessage>(points.gameObject);
		pointsMessage.label = points;
		pointsMessage.tweenAlpha = Fade(points, 0f, 1f, 0.2f);

		GameObject stars = Obj("Stars", main);
		List<UISprite> starSprites = new List<UISprite>();
		// Five stars rated 1 to 5, each starting invisible through a fade from 0 and carrying an
		// Animation.
		for (int i = 1; i <= 5; i++)
		{
			UISprite sprite = Sprite("Star" + i, stars, "star");
			Star star = Add<Star>(sprite.gameObject);
			star.sprite = sprite;
			star.rating = i;
			star.tweenAlpha = Fade(sprite, 0f, 1f, 0.1f);
			Add<Animation>(sprite.gameObject);
			starSprites.Add(sprite);
		}
		ChangeColorOnJumpRating colors = Add<ChangeColorOnJumpRating>(stars);
		colors.sprites = starSprites;
		// All five rating colours have alpha 0.
		colors.color1 = new Color(0.6f, 0.3f, 0.2f, 0f);
		colors.color2 = new Color(0.7f, 0.7f, 0.7f, 0f);
		colors.color3 = new Color(0.9f, 0.9f, 0.9f, 0f);
		colors.color4 = new Color(1f, 0.85f, 0.3f, 0f);
		colors.color5 = new Color(1f, 0.95f, 0f, 0f);
		// GreatLanding holds rating 4 and the Confetti label as its target.
		ActivateOnJumpRating great = Add<ActivateOnJumpRating>(Obj("GreatLanding", main));
		great.rating = 4;
		great.target = Label("Confetti", main, "* * *").gameObject;

		// Three lives numbered 0 to 2; their fade runs from 1 down to 0.2, so they start visible.
		for (int i = 0; i < 3; i++)
		{
			UISprite sprite = Sprite("Life" + i, main, "heart");
			Life life = Add<Life>(sprite.gameObject);
			life.sprite = sprite;
			life.life = i;
			life.tweener = Fade(sprite, 1f, 0.2f, 0.2f);
			life.animation = Add<Animation>(sprite.gameObject);
		}
		// The arcade labels take index 0, 1 and -1.
		ArcadeJump(main, "ArcadeTarget1", 0);
		ArcadeJump(main, "ArcadeTarget2", 1);
		ArcadeJump(main, "ArcadeLanded", -1);
		Add<ActivateOnJumpArcade>(Obj("TargetHit", main)).target = Label("TargetHitMessage", main, "Target hit!").gameObject;
		// TargetHitMessage is a direct child of GameMain, which Transform.Find looks up by name;
		// it starts inactive.
		main.transform.Find("TargetHitMessage").gameObject.SetActive(false);
		// TargetHitReset and the two hint switches sit under the UI root, not inside GameMain, so
		// their own active state does not follow the screen's.
		UITweenGameObjectActivate targetHitReset = Add<UITweenGameObjectActivate>(Obj("TargetHitReset", root));
		targetHitReset.action = UITweenGameObjectActivate.Action.OnGamePlay;
		targetHitReset.state = false;
		targetHitReset.target = main.transform.Find("TargetHitMessage").gameObject;

		Add<UILabelGameTime>(Label("GameTime", main).gameObject);
		// The time bar is 200 wide, coloured green, yellow and red through color1 to color3, and
		// tagged IgnoreTween like the fades; its colour tween lasts 0.5 seconds and starts
		// disabled.
		UISprite bar = Sprite("TimeBar", main, "bar");
		bar.width = 200;
		UIBarLevelTimeLimit timeBar = Add<UIBarLevelTimeLimit>(bar.gameObject);
		timeBar.color1 = new Color(0f, 1f, 0f);
		timeBar.color2 = new Color(1f, 1f, 0f);
		timeBar.color3 = new Color(1f, 0f, 0f);
		bar.gameObject.tag = "IgnoreTween";
		timeBar.tweenColor = Add<TweenColor>(bar.gameObject);
		timeBar.tweenColor.duration = 0.5f;
		timeBar.tweenColor.enabled = false;
		ActivateOnTimeLimitReached timeUp = Add<ActivateOnTimeLimitReached>(Obj("TimeUpSwitch", main));
		timeUp.state = true;
		timeUp.target = Label("TimeUp", main, "Time up!").gameObject;
		// Two switches on the time limit: one turns the TimeUp label on, the other turns the bar
		// off.
		ActivateOnTimeLimitReached barOff = Add<ActivateOnTimeLimitReached>(Obj("TimeBarSwitch", main));
		barOff.state = false;
		barOff.target = bar.gameObject;

		UILabel hint = Label("Hint", main, "Hold a flip button in the air!");
		// The hint starts hidden; one switch shows it on GamePlay, another hides it on GamePause.
		hint.gameObject.SetActive(false);
		UITweenGameObjectActivate showHint = Add<UITweenGameObjectActivate>(Obj("HintOnPlay", root));
		showHint.action = UITweenGameObjectActivate.Action.OnGamePlay;
		showHint.target = hint.gameObject;
		UITweenGameObjectActivate hideHint = Add<UITweenGameObjectActivate>(Obj("HintOnPause", root));
		hideHint.action = UITweenGameObjectActivate.Action.OnGamePause;
		hideHint.state = false;
		hideHint.target = hint.gameObject;
		return main;
	}

	static void ArcadeJump(GameObject parent, string name, int index)
	{
		UILabel label = Label(name, parent);
		UILabelArcadeJump jump = Add<UILabelArcadeJump>(label.gameObject);
		jump.index = index;
		jump.label = label;
	}

	static GameObject GameMenu(GameObject root)
	{
		GameObject menu = Screen(root, "GameMenu");
		// The pause button carries both UIButtonGameManager with GamePause and UIButtonPause.
		GameObject pause = Button("Pause", menu);
		Action(pause, UIButtonGameManager.Action.GamePause);
		Add<UIButtonPause>(pause);
		return menu;
	}

	static GameObject GamePause(GameObject root)
	{
		GameObject pause = Screen(root, "GamePause");
		Label("Paused", pause, "Paused");
		PauseButton(pause, "Resume", UIButtonGameManager.Action.GameResume);
		PauseButton(pause, "PauseRetry", UIButtonGameManager.Action.GameRetry);
		PauseButton(pause, "PauseQuit", UIButtonGameManager.Action.GameQuit);
		return pause;
	}

	static void PauseButton(GameObject screen, string name, UIButtonGameManager.Action action)
	{
		// Every pause-screen button gets its action plus UIButtonResume, Retry and Quit included.
		GameObject button = Button(name, screen);
		Action(button, action);
		Add<UIButtonResume>(button);
	}

	static GameObject GameOver(GameObject root)
	{
		GameObject over = Screen(root, "GameOver");
		Add<UILabelGameOverMessage>(Label("GameOverMessage", over).gameObject);
		Add<UILabelLastScore>(Label("LastScore", over).gameObject).prefix = "Score ";
		Add<UILabelBestScore>(Label("BestScore", over).gameObject).prefix = "Best ";
		Add<UILabelTotalBackFlips>(Label("TotalBackFlips", over).gameObject);
		Add<UILabelTotalFrontFlips>(Label("TotalFrontFlips", over).gameObject);
		Add<UILabelMaxHeight>(Label("MaxHeight", over).gameObject);

		GameObject buttons1 = Obj("Buttons1", over);
		Action(Button("Retry", buttons1), UIButtonGameManager.Action.GameRetry);
		Action(Button("Menu", buttons1), UIButtonGameManager.Action.GameQuit);
		// Buttons2 starts inactive; UIGameOverButtonsActive holds both sets.
		GameObject buttons2 = Obj("Buttons2", over, false);
		Action(Button("RetryAfterAd", buttons2), UIButtonGameManager.Action.GameRetry);
		Action(Button("MenuAfterAd", buttons2), UIButtonGameManager.Action.GameQuit);
		Add<UIButtonShowRewardedVideo>(Button("WatchVideo", buttons2));
		UIGameOverButtonsActive buttons = Add<UIGameOverButtonsActive>(Obj("ButtonSets", over));
		buttons.gameOverButtons1 = buttons1;
		buttons.gameOverButtons2 = buttons2;

		// AfterAdSwitch holds one label for when interstitials are enabled and another for when
		// they are not.
		AdManagerInsterstitialActivate afterAd = Add<AdManagerInsterstitialActivate>(Obj("AfterAdSwitch", over));
		afterAd.insterstitialEnabled = Label("AfterAd", over, "Thanks for watching!").gameObject;
		afterAd.insterstitialDisabled = Label("NoAd", over, "Well played!").gameObject;
		return over;
	}

	static GameObject Options(GameObject root, AdManagerHandler hovel)
	{
		GameObject options = Screen(root, "Options");
		// Each toggle holds a sprite sibling, e.g. Music holds MusicOn(note).
		Add<UIButtonMusicActive>(Button("Music", options)).sprite = Sprite("MusicOn", options, "note");
		Add<UIButtonSoundActive>(Button("Sound", options)).sprite = Sprite("SoundOn", options, "speaker");
		Add<UIButtonVibrateActive>(Button("Vibrate", options)).sprite = Sprite("VibrateOn", options, "phone");
		Add<UIButtonLoadAchievements>(Button("LoadAchievements", options));
		UIButtonLogEvent logEvent = Add<UIButtonLogEvent>(Button("LogEvent", options));
		logEvent.category = "UI";
		logEvent.action = "Options";
		// OptionsBack returns to the previous screen and has its own AudioSource and SoundSFX,
		// with two tap clips for UIButtonSFX.
		GameObject back = Button("OptionsBack", options);
		ShowMenu(back, UIManager.UI.Previous);
		Add<AudioSource>(back);
		Add<SoundSFX>(back);
		Add<UIButtonSFX>(back).audioClips = new List<AudioClip> { Clip("tap1"), Clip("tap2") };

		// Characters has UICenterOnChild and two plain children, Bouncy and Flippy; Program's
		// center line finds the list through a child's parent, as in "center Flippy".
		GameObject characters = Obj("Characters", options);
		UICenterOnChild center = Add<UICenterOnChild>(characters);
		Obj("Bouncy", characters);
		Obj("Flippy", characters);
		UICharacterSelector selector = Add<UICharacterSelector>(Obj("CharacterSelector", options));
		selector.centerOnChild = center;
		selector.label = Label("CharacterName", options, "Bouncy");

		AdManagerDebug debug = Add<AdManagerDebug>(Obj("AdDebug", options));
		// The debug view writes to a uGUI Text, which Program.Collect lists whenever it is
		// non-empty.
		debug.text = Add<UnityEngine.UI.Text>(debug.gameObject);
		debug.handler = hovel;
		debug.option = AdManagerDebugOption.InterstitialCounter;
		return options;
	}

	/// <summary>A screen with its message and a button that leaves it, by default back to the previous screen.</summary>
	static GameObject Dialog(GameObject root, string name, string message, string back = null, UIManager.UI backTo = UIManager.UI.Previous)
	{
		GameObject dialog = Screen(root, name);
		Label(name + "Message", dialog, message);
		// The back button is named NAMEBack unless a name is given, e.g. SignInBack, and shows
		// backTo when clicked.
		ShowMenu(Button(back ?? name + "Back", dialog), backTo);
		return dialog;
	}

	static GameObject Tutorial(GameObject root)
	{
		// As a dialog, the tutorial gets GameTutorialBack, leading to the previous screen.
		GameObject tutorial = Dialog(root, "GameTutorial", "Hold a flip button in the air and let go to land upright.");
		ChangeSpriteAnimation hand = Add<ChangeSpriteAnimation>(Sprite("Hand", tutorial).gameObject);
		// Two texture animations at speed 0.5: the hand on a sprite with two textures, the flipper
		// on a UITexture with three.
		hand.textures = new List<Texture> { new Texture("hand-up"), new Texture("hand-down") };
		hand.speed = 0.5f;
		ChangeTextureAnimation flipper = Add<ChangeTextureAnimation>(Add<UITexture>(Obj("Flipper", tutorial)).gameObject);
		flipper.textures = new List<Texture> { new Texture("flip1"), new Texture("flip2"), new Texture("flip3") };
		flipper.speed = 0.5f;
		return tutorial;
	}

	static GameObject HovelWindow(GameObject root)
	{
		GameObject window = Screen(root, "HovelAdWindow");
		Label("HovelAdMessage", window, "More games from us!");
		// CloseAd deactivates the very window it sits in when clicked.
		UITweenGameObjectActivate close = Add<UITweenGameObjectActivate>(Button("CloseAd", window));
		close.action = UITweenGameObjectActivate.Action.OnClick;
		close.state = false;
		close.target = window;
		return window;
	}
}
