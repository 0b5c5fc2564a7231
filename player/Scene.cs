// The scene, built in code: what Unity's scene file would hold. The objects, their inspector values,
// the prefabs (inactive objects) and each Button's OnClick target. Sizes are world units; the camera
// shows x from -3 to 3.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scene
{
	/// <summary>
	/// Must run before Engine.Load: Wake does nothing until Load has run, so every field set below
	/// is in place by the first Awake.
	/// </summary>
	public static void Build ()
	{
		// Prefabs
		GameObject ballBreak = Inactive ("BallBreak");
		// Both dart prefabs share one BallBreak prefab and stay inactive, so copies made from them
		// start inactive too.
		GameObject dot = Dart ("Dot", ballBreak);
		GameObject circle = Dart ("Circle", ballBreak);
		// The RectTransform carries over to copies, and ButtonSetup's fields point at the prefab's
		// own parts, which a copy remaps to its own.
		GameObject levelButton = Inactive ("LevelButton", typeof(RectTransform), typeof(Button), typeof(ButtonSetup));
		ButtonSetup buttonSetup = levelButton.GetComponent<ButtonSetup> ();
		buttonSetup.myText = Make ("Number", levelButton, 0, 0, typeof(Text));
		buttonSetup.myLock = Make ("Lock", levelButton, 0, 0);
		buttonSetup.myButton = levelButton.GetComponent<Button> ();

		// Cameras: the main one fits its width to the edge point right of the play field.
		GameObject mainCamera = Make ("Main Camera", null, 0, 0, typeof(Camera), typeof(CameraSetting));
		// The tag is what makes this camera Camera.main.
		mainCamera.tag = "MainCamera";
		mainCamera.GetComponent<CameraSetting> ().leftObj = Make ("Edge", null, 3, 0).transform;
		UIViewport viewport = Make ("Viewport Camera", null, 0, 0, typeof(Camera), typeof(UIViewport)).GetComponent<UIViewport> ();
		viewport.topLeft = Make ("TopLeft", null, -2.5f, 5).transform;
		viewport.bottomRight = Make ("BottomRight", null, 2.5f, 3).transform;

		// Managers
		GameObject managers = Make ("Managers", null, 0, 0, typeof(EventManager), typeof(GameManager), typeof(LevelManager), typeof(LevelLockManager),
			typeof(UIManager), typeof(PoolManager), typeof(RotatorEffect), typeof(PanelSwitch), typeof(QuitManager), typeof(TapManager),
			typeof(GoogleMobileAdsDemoScript), typeof(GooglePlayServicesManager));
		GameManager game = managers.GetComponent<GameManager> ();
		game.distanceBetweenPlayingDot = 0.6f;
		game.dotUpwardSpeed = 12;
		managers.GetComponent<PoolManager> ().Dot = dot;
		managers.GetComponent<PoolManager> ().Circle = circle;
		GameObject sound = Make ("SoundManager", null, 0, 0, typeof(SoundManager));
		// SoundManager plays a source by its object name, so Button and Arrow_Push are the names
		// callers must pass.
		sound.GetComponent<SoundManager> ().audioSources = new[] {
			Make ("Button", sound, 0, 0, typeof(AudioSource)).GetComponent<AudioSource> (),
			Make ("Arrow_Push", sound, 0, 0, typeof(AudioSource)).GetComponent<AudioSource> ()
		};

		// Play field: the circle, the four stacks aiming at its centre, their labels.
		GameObject rotatorObject = Make ("DotRotator", null, 0, 1.05f, typeof(DotRotator), typeof(CircleCollider2D));
		rotatorObject.GetComponent<CircleCollider2D> ().radius = 0.75f;
		DotRotator rotator = rotatorObject.GetComponent<DotRotator> ();
		rotator.rendererRotator = Make ("RotatorCircle", rotatorObject, 0, 1.05f, typeof(Renderer)).GetComponent<Renderer> ();
		// With size 3 by 3 and scale 0.5 its bounds come out 1.5 by 1.5, as the parent keeps scale
		// 1.
		rotator.rendererRotator.size = new Vector2 (3, 3);
		rotator.rendererRotator.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
		// The arrow renderer is the Circle prefab's own, not a pooled copy.
		rotator.rendererArrow = circle.GetComponent<Renderer> ();
		rotator.BallAnim = Make ("BallAnim", rotatorObject, 0, 1.05f);
		rotator.DotStackLeftObj = Make ("DotStackLeft", null, 0, 1.25f, typeof(DotStackLeft));
		rotator.DotStackRightObj = Make ("DotStackRight", null, 0, 1.25f, typeof(DotStackRight));
		rotator.DotStackUpObj = Make ("DotStackUp", null, 0, 0, typeof(DotStackUp));
		rotator.DotStackBottomObj = Make ("DotStackBottom", null, 0, 0, typeof(DotStackBottom));
		string[] labels = { "TapDirChangeText", "TapSpeedChangeText", "AutoSpeedChangeText", "AutoDirChangeText" };
		for (int i = 0; i < labels.Length; i++) {
			// Each label sits 0.3 below the previous one, from y -3.5 to -4.4, shows its name
			// without Text, such as TapDirChange, and starts hidden.
			GameObject label = Make (labels [i], null, -1.5f, -3.5f - 0.3f * i, typeof(Text));
			label.GetComponent<Text> ().text = labels [i].Replace ("Text", "");
			label.SetActive (false);
			foreach (GameObject stack in new[] { rotator.DotStackLeftObj, rotator.DotStackRightObj, rotator.DotStackUpObj, rotator.DotStackBottomObj }) {
				// The stack script is the only MonoBehaviour on its object; each of the four stack
				// classes must have a public field named exactly as the label, since GetField
				// would otherwise give null and SetValue would throw.
				Component script = stack.GetComponent<MonoBehaviour> ();
				script.GetType ().GetField (labels [i]).SetValue (script, label);
			}
		}
		GameObject arch = Make ("CurveArch", null, -2.6f, 1.05f, typeof(CurveArch));
		arch.GetComponent<CurveArch> ().gameObjectInNormalCondition = Make ("ArchNormal", arch, -2.6f, 1.05f);
		// The stretched arch sits 0.1 left of the normal one.
		arch.GetComponent<CurveArch> ().gameObjectInStrachedCondition = Make ("ArchStretched", arch, -2.7f, 1.05f);
		// The guard sits just below the field, where only a stack too long for the field puts a dart.
		GameObject guard = Make ("Guard", null, 0, -5.6f, typeof(BoxCollider2D), typeof(DeleteThisScript));
		guard.GetComponent<BoxCollider2D> ().size = new Vector2 (0.4f, 0.4f);
		Make ("InfoText", null, 0, -4.8f, typeof(Text)).tag = "InfoText";

		// Panels
		PanelSwitch panelSwitch = managers.GetComponent<PanelSwitch> ();
		GameObject home = Inactive ("Home", typeof(HomePanel), typeof(SoundImageManager));
		HomePanel homePanel = home.GetComponent<HomePanel> ();
		homePanel.Title = Make ("Title", home, 0, 3.5f);
		homePanel.playButton = Button ("Play", home, 0, 0.5f, panelSwitch.OnPlayClickHome);
		homePanel.rateButton = Button ("Rate", home, 1.5f, -1.5f, panelSwitch.RateClick);
		// Only objects made through Button can be clicked from stdin; LeaderBoard, Share and
		// RemoveAds here are plain objects and answer can't click.
		homePanel.leaderBoard = Make ("LeaderBoard", home, 0, -1.5f);
		homePanel.shareButton = Make ("Share", home, -1.5f, -3);
		homePanel.removeAddsButton = Make ("RemoveAds", home, 1.5f, -3);
		SoundImageManager soundImage = home.GetComponent<SoundImageManager> ();
		// The sprites carry names so show can print which one the sound button has; it starts on
		// SoundOn.
		soundImage.SoundActive = new Sprite { name = "SoundOn" };
		soundImage.SoundDeActive = new Sprite { name = "SoundOff" };
		soundImage.soundButton = Button ("Sound", home, -1.5f, -1.5f, soundImage.onSoundButtonPress).GetComponent<Button> ();
		soundImage.soundButton.gameObject.AddComponent<Image> ().sprite = soundImage.SoundActive;

		GameObject level = Inactive ("Level");
		GameObject ring = Make ("Ring", level, 0, 1, typeof(ButtonGenerationScript), typeof(SwipeLevelsScript));
		ButtonGenerationScript generation = ring.GetComponent<ButtonGenerationScript> ();
		generation.radius = 2;
		generation.levelButtonWidth = 0.6f;
		generation.levelButtonHeight = 0.6f;
		generation.levelButton = levelButton;
		generation.parentPanel = Make ("Buttons", ring, 0, 1, typeof(EnableLabel));
		ring.GetComponent<SwipeLevelsScript> ().smoothTime = 0.5f;
		// Every panel has its own Back; click takes the first active object of a name, so the
		// shared name works while one panel shows.
		Button ("Back", level, -2.2f, -4.5f, panelSwitch.OnBackButtonPressed);

		GameObject fail = Inactive ("Fail", typeof(FailPanel));
		FailPanel failPanel = fail.GetComponent<FailPanel> ();
		failPanel.playButton = Button ("Retry", fail, 0, 0.5f, panelSwitch.OnPlayClickFail);
		failPanel.leaderBoard = Make ("LeaderBoard", fail, 0, -1.5f);
		failPanel.shareButton = Make ("Share", fail, -1.5f, -3);
		failPanel.rateButton = Make ("Rate", fail, 1.5f, -3);
		Button ("Back", fail, -2.2f, -4.5f, panelSwitch.OnBackButtonPressed);

		GameObject success = Inactive ("Success", typeof(SuccessPanel));
		SuccessPanel successPanel = success.GetComponent<SuccessPanel> ();
		successPanel.textMaxLevelCrossed = Make ("Crossed", success, 0, 2.5f, typeof(Text)).GetComponent<Text> ();
		successPanel.MedalLevelLabel = Make ("Medal", success, 0, 3.5f);
		successPanel.playButton = Button ("Next", success, 0, 0.5f, panelSwitch.OnPlayClickSuccess);
		successPanel.leaderBoard = Make ("LeaderBoard", success, 0, -1.5f);
		successPanel.shareButton = Make ("Share", success, -1.5f, -3);
		successPanel.rateButton = Make ("Rate", success, 1.5f, -3);
		successPanel.removeAddsButton = Make ("RemoveAds", success, 0, -3);
		Button ("Back", success, -2.2f, -4.5f, panelSwitch.OnBackButtonPressed);

		// UIManager finds a panel by its object name, so Home, Level, Fail and Success are the
		// keys callers pass.
		managers.GetComponent<UIManager> ().panels = new[] { home, level, fail, success };
		// RatePanel and QuitPanel stay outside panels, so hiding all panels leaves them as they
		// are.
		panelSwitch.ratePanel = Inactive ("RatePanel");
		QuitManager quit = managers.GetComponent<QuitManager> ();
		quit.quitPanel = Inactive ("QuitPanel");
		Button ("Yes", quit.quitPanel, -1, 0, quit.onQuitYes);
		Button ("No", quit.quitPanel, 1, 0, quit.onQuitNo);
		// Fade is an active root, so Load wakes it; its image is its own Image component.
		FadeManager fade = Make ("Fade", null, 0, 0, typeof(Image), typeof(FadeManager)).GetComponent<FadeManager> ();
		fade.imageBlack = fade.GetComponent<Image> ();

		// The cross-promotion ad, over Home at launch.
		GameObject ad = Make ("CrossPromotionAd", null, 0, 0);
		Button ("AdGameOne", ad, -1, 0, game.GoToPinballCandy);
		Button ("AdGameTwo", ad, 1, 0, game.GoToArcherOne);
		Button ("Cross", ad, 2.5f, 4.5f, game.CrossOnAd);
		game.Ads = new[] { ad };
	}

	/// <summary>
	/// The position is set after parenting and is a world position, which is why children such as
	/// RotatorCircle repeat their parent's y of 1.05.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, params Type[] components)
	{
		GameObject gameObject = new GameObject (name, components);
		if (parent != null)
			gameObject.transform.SetParent (parent.transform);
		gameObject.transform.position = new Vector3 (x, y, 0);
		return gameObject;
	}

	/// <summary>
	/// Inactive at load, so its scripts get no Awake until something shows it.
	/// </summary>
	static GameObject Inactive (string name, params Type[] components)
	{
		GameObject inactive = Make (name, null, 0, 0, components);
		inactive.SetActive (false);
		return inactive;
	}

	static GameObject Button (string name, GameObject parent, float x, float y, UnityAction onClick)
	{
		GameObject button = Make (name, parent, x, y, typeof(Button));
		// The handler passed in runs when click calls onClick.Invoke.
		button.GetComponent<Button> ().onClick.AddListener (onClick);
		return button;
	}

	/// <summary>
	/// A dart: tag Ball, a renderer, a head circle and a body box, child 0 the head and child 1 the
	/// line that shows once it sticks.
	/// </summary>
	static GameObject Dart (string name, GameObject ballBreak)
	{
		GameObject dart = Inactive (name, typeof(Renderer), typeof(CircleCollider2D), typeof(BoxCollider2D), typeof(ArrowPrefeb));
		dart.tag = "Ball";
		dart.GetComponent<Renderer> ().size = new Vector2 (0.1f, 0.5f);
		dart.GetComponent<CircleCollider2D> ().radius = 0.1f;
		dart.GetComponent<BoxCollider2D> ().size = new Vector2 (0.1f, 0.1f);
		ArrowPrefeb arrow = dart.GetComponent<ArrowPrefeb> ();
		// These fields point at the dart's own parts, so Copy redirects them to each copy's parts,
		// while BallBreak, outside the dart, stays shared.
		arrow.boxCollider2D = dart.GetComponent<BoxCollider2D> ();
		arrow.circleCollider2D = dart.GetComponent<CircleCollider2D> ();
		arrow.BallBreak = ballBreak;
		arrow.childTransform = Make ("Head", dart, 0, 0).transform;
		Make ("Line", dart, 0, 0).SetActive (false);
		return dart;
	}
}
