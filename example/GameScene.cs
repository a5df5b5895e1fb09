// The game's one scene, built in code as the scene file would hold it: the objects, the scripts on
// them and the inspector fields they read. Art is blank placeholder sprites named after what they
// show. World units: x from -2.8 to 2.8, y from -5 to 5.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A static builder for the one scene: Start hands Build to the engine as the scene's builder, and
/// each stage helper adds its objects under the shared Canvas and fills the fields of that stage's
/// script.
/// </summary>
public static class GameScene
{
	public const string Name = "Game";

	// The pages that the more-games icons open.
	public static readonly string[] GameUrls = { "https://example.com/games/donut-shop", "https://example.com/games/pizza-chef" };

	/// <summary>
	/// Order matters: index i names the sprite that Stage1 reads and the bowl images and touch
	/// index that Stage2 uses.
	/// </summary>
	static readonly string[] Ingredients = { "Egg", "Flour", "Butter", "Milk", "Yogurt", "Sugar" };
	static readonly string[] Flavours = { "Chocolate", "Strawberry", "Vanilla", "Mint" };
	/// <summary>
	/// Parallel to Flavours: colour i belongs to flavour i, four of each.
	/// </summary>
	static readonly Color[] FlavourColors = { new Color(0.45f, 0.25f, 0.1f, 1), new Color(1, 0.5f, 0.6f, 1), new Color(1, 0.95f, 0.7f, 1), new Color(0.6f, 1, 0.75f, 1) };
	// Where SliderManager moves each carousel row to centre its item i.
	static readonly float[] CreamRowX = { 1.53f, 0.53f, 0.18f, -0.15f, -0.5f, -1.5f };
	/// <summary>
	/// One carousel item is made per entry, so five candies here and six creams above; Stage6 reads
	/// children by these counts.
	/// </summary>
	static readonly float[] CandyRowX = { 1.2f, 0.3f, -0.07f, -0.3f, -1.2f };
	/// <summary>
	/// Sprite cache keyed by art name, so one name gives one Sprite within a build; Build empties
	/// it first, so each scene load gets new sprites.
	/// </summary>
	static readonly Dictionary<string, Sprite> art = new Dictionary<string, Sprite>();

	/// <summary>
	/// Reads the program's arguments (--stage N, else icon URLs), registers the scene and loads it.
	/// </summary>
	public static void Start(string[] args)
	{
		// Commands parses floats and Look formats them with the current culture; the invariant
		// culture keeps "0.5" meaning a half whatever the machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		bool testMode = false;
		int stage = 0;
		List<string> icons = new List<string>();
		for (int i = 0; i < args.Length; i++)
		{
			// A trailing "--stage" with no value is kept as an icon URL instead; a non-numeric
			// value makes int.Parse throw.
			if (args[i] == "--stage" && i + 1 < args.Length)
			{
				testMode = true;
				stage = int.Parse(args[++i]);
			}
			else icons.Add(args[i]);
		}
		// Both icons fall back to the GameIcon.png beside the program, as a file URI.
		string blank = new Uri(Path.Combine(AppContext.BaseDirectory, "GameIcon.png")).AbsoluteUri;
		// At most the first two icon arguments are kept.
		string[] urls = icons.Count > 0 ? icons.Take(2).ToArray() : new[] { blank, blank };
		// The lambda keeps the parsed arguments, so every later load of this scene rebuilds it
		// with the same test mode, stage and icons.
		Engine.RegisterScene(Name, () => Build(testMode, stage, urls));
		Engine.LoadScene(Name);
	}

	static void Build(bool testMode, int stage, string[] icons)
	{
		art.Clear();
		// Engine.SetPointer converts through Camera.main, so the pointer commands need this
		// camera.
		Make("Main Camera", null, 0, 0).AddComponent<Camera>();
		GameObject manager = Make("GameManager", null, 0, 0);
		GameManager gm = manager.AddComponent<GameManager>();
		Admob_Runner ads = manager.AddComponent<Admob_Runner>();
		ads._bannerId = "test-banner";
		ads._interstitialId = "test-interstitial";
		ads._videoId = "test-rewarded-video";
		manager.AddComponent<OneSignal_Runner>()._appId = "test-app";
		// The same manager object carries the GameManager, the ads, push and analytics scripts.
		manager.AddComponent<GoogleAnal>().Gav4 = manager.AddComponent<GoogleAnalyticsV4>();
		gm.testMode = testMode;
		gm.numberStage = stage;
		gm.ads = ads;
		gm.audioSource = Make("CompleteSound", manager.transform, 0, 0).AddComponent<AudioSource>();
		gm.gameMusic = Make("Music", manager.transform, 0, 0).AddComponent<AudioSource>();
		gm.partile = Make("Confetti", manager.transform, 0, 0).AddComponent<ParticleSystem>();

		// Children draw in creation order, so the stages lie under the windows and BlackPanel lies
		// over both; Press prefers the later-drawn object on a tie.
		Transform canvas = Make("Canvas", null, 0, 0).transform;
		Transform stages = Make("Stages", canvas, 0, 0).transform;
		Transform windows = Make("Windows", canvas, 0, 0).transform;
		gm.BlackPanel = Make("BlackPanel", canvas, 0, 0).AddComponent<Animator>();

		GameObject menu = Img("Menu", windows, 0, 0, 720, 1280, "MenuBackground");
		Touch(Img("Play", menu.transform, 0, 0.5f, 300, 120, "PlayButton"), () => gm.Buttons("Play"));
		GameObject more = Img("MoreGames", menu.transform, 0, -3, 600, 240, "MoreGamesPanel");
		MyADS moreGames = more.AddComponent<MyADS>();
		moreGames.wwwIcon = icons;
		moreGames.sprite = new Image[2];
		// The loop copies the URL into a local so that each icon's touch opens its own page, not
		// the one at the last value of i.
		for (int i = 0; i < 2; i++)
		{
			string url = GameUrls[i];
			moreGames.sprite[i] = Img("Icon" + i, more.transform, i == 0 ? -0.9f : 0.9f, -3, 160, 160, null).GetComponent<Image>();
			// Icons start fully transparent.
			moreGames.sprite[i].color = new Color(1, 1, 1, 0);
			Touch(moreGames.sprite[i].gameObject, () => moreGames.OpenUrl(url));
		}
		// Every window but the menu starts inactive.
		GameObject complete = Img("StageComplete", windows, 0, 0, 600, 700, "StageCompletePanel", false);
		complete.AddComponent<Animator>();
		Touch(Img("NextLevel", complete.transform, 0, -1, 300, 120, "NextButton"), () => gm.Buttons("NextLevel"));
		GameObject over = Img("GameOver", windows, 0, 0, 600, 700, "GameOverPanel", false);
		over.AddComponent<Animator>();
		Touch(Img("Retry", over.transform, 0, -1, 300, 120, "RetryButton"), () => gm.Buttons("Play"));
		GameObject hand = Img("TutorialHand", windows, 0, 0, 150, 150, "Hand", false);
		Animator tutorial = hand.AddComponent<Animator>();
		GameObject panel = Img("TutorialPanel", windows, 0, 4, 600, 200, "TutorialPanel", false);
		GameObject loading = Img("Loading", windows, 0, 0, 720, 1280, "LoadingScreen", false);
		LoadingManager loader = loading.AddComponent<LoadingManager>();
		loader.message = Make("Message", loading.transform, 0, 0, false);
		Img("MessageBox", loader.message.transform, 0, 0, 600, 300, "MessageBox");
		Make("MessageText", loader.message.transform, 0, 0).AddComponent<Text>();
		loader.RetryButton = Img("Reconnect", loading.transform, 0, -2, 300, 120, "ReconnectButton", false);
		Touch(loader.RetryButton, loader.RetryConnectButton);
		loader.BlackPanel = gm.BlackPanel;
		loader.moreGames = moreGames;
		// The window order here fixes the indices that GameManager uses for each window.
		gm.Windows = new[] { menu, complete, over, hand, panel, loading };
		// Stage i+1 is at index i; only Stage6 receives the ads runner, for its rewarded-video
		// lock.
		gm.Stages = new[] { Stage1(stages, gm, tutorial), Stage2(stages, gm, tutorial), Stage3(stages, gm, tutorial), Stage4(stages, gm, tutorial), Stage5(stages, gm, tutorial), Stage6(stages, gm, tutorial, ads), Stage7(stages, gm, tutorial) };
	}

	static GameObject Stage1(Transform stages, GameManager gm, Animator tutorial)
	{
		GameObject stage = Img("Stage1", stages, 0, 0, 720, 1280, "Kitchen", false);
		GameStep1Manager s = stage.AddComponent<GameStep1Manager>();
		s.gameManager = gm;
		s.Tutorial = tutorial;
		s.audioSource = new[] { stage.AddComponent<AudioSource>(), stage.AddComponent<AudioSource>() };
		s.SpriteIngredients = Ingredients.Select(Art).ToArray();
		// Stage1 has no doors, only an empty array.
		s.Doors = new GameObject[0];
		s.SecondIngredients = new Image[6];
		for (int i = 0; i < 6; i++)
		{
			// Three columns at x = -1.6, 0, 1.6 and two rows at y 3 and 1; for example i = 4 gives
			// (0, 1). Outlines are drawn at 30% opacity.
			s.SecondIngredients[i] = Img("Outline" + i, stage.transform, -1.6f + 1.6f * (i % 3), i < 3 ? 3 : 1, 100, 100, null).GetComponent<Image>();
			s.SecondIngredients[i].color = new Color(1, 1, 1, 0.3f);
			s.SecondIngredients[i].gameObject.AddComponent<Animator>();
		}
		GameObject freezer = Img("Freezer", stage.transform, 0, -3, 700, 500, "Freezer");
		Touch(freezer, s.OpenFrezzer);
		s.hGroup = new HorizontalLayoutGroup[2];
		s.FirstIngredients = new Image[6];
		for (int i = 0; i < 6; i++)
		{
			// A shelf is made at i = 0 and i = 3, before its first slot, so slots 0–2 go on shelf
			// 0 and slots 3–5 on shelf 1.
			if (i % 3 == 0) s.hGroup[i / 3] = Make("Shelf" + i / 3, freezer.transform, 0, i < 3 ? -2.2f : -3.8f).AddComponent<HorizontalLayoutGroup>();
			GameObject slot = Img("Slot" + i, s.hGroup[i / 3].transform, -1.6f + 1.6f * (i % 3), i < 3 ? -2.2f : -3.8f, 100, 100, null);
			SelectedObjectScript script = slot.AddComponent<SelectedObjectScript>();
			script.NumberObj = i;
			Touch(slot, script.OnPress);
			s.FirstIngredients[i] = slot.GetComponent<Image>();
		}
		// Created last, so anything dragged under it draws above the rest of the stage.
		s.GeneralParent = Make("Stage1Drag", stage.transform, 0, 0).transform;
		return stage;
	}

	static GameObject Stage2(Transform stages, GameManager gm, Animator tutorial)
	{
		GameObject stage = Img("Stage2", stages, 0, 0, 720, 1280, "Kitchen", false);
		GameStep2Manager s = stage.AddComponent<GameStep2Manager>();
		s.gameManager = gm;
		s.Tutorial = tutorial;
		s.audioSource = stage.AddComponent<AudioSource>();
		s.SpriteIngredients = Ingredients.Select(Art).ToArray();
		GameObject bowl = Img("Bowl", stage.transform, 0, -1.3f, 360, 240, "Bowl");
		// Seven entries: the six in-bowl images, hidden, then the batter at index 6.
		s.SecondIngredients = new GameObject[7];
		for (int i = 0; i < 6; i++)
		{
			s.SecondIngredients[i] = Img("Bowl" + Ingredients[i], bowl.transform, 0, -1.2f, 200, 120, Ingredients[i] + "InBowl", false);
		}
		s.SecondIngredients[6] = Img("Batter", bowl.transform, 0, -1.2f, 300, 160, "Batter");
		// The batter exists but starts transparent.
		s.SecondIngredients[6].GetComponent<Image>().color = new Color(1, 1, 1, 0);
		s.shadows = new GameObject[6];
		s.FirstIngredients = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// A per-iteration copy so that each touch pushes its own ingredient index.
			int type = i;
			// Shadows and ingredients share positions from x -2.2 to 2.2 in steps of 0.88; the
			// shadow is made first, so it draws beneath.
			s.shadows[i] = Img(Ingredients[i] + "Shadow", stage.transform, -2.2f + 0.88f * i, -3.6f, 100, 100, "Shadow");
			s.FirstIngredients[i] = Img(Ingredients[i], stage.transform, -2.2f + 0.88f * i, -3.6f, 100, 100, Ingredients[i]);
			Touch(s.FirstIngredients[i], () => s.PushObject(type));
		}
		// An inactive drag layer with an image child.
		s.targetObg = Make("Stage2Drag", stage.transform, 0, 0, false);
		s.targetObg.AddComponent<Animator>();
		Img("Stage2DragImage", s.targetObg.transform, 0, 0, 100, 100, null);
		s.MixerObj = Img("Mixer2", stage.transform, 0, 1, 150, 300, "Mixer", false);
		s.particle = Particles(stage.transform, "Stage2Particles");
		return stage;
	}

	static GameObject Stage3(Transform stages, GameManager gm, Animator tutorial)
	{
		GameObject stage = Img("Stage3", stages, 0, 0, 720, 1280, "Kitchen", false);
		GameStep3Manager s = stage.AddComponent<GameStep3Manager>();
		s.gameManager = gm;
		s.Tutorial = tutorial;
		s.audioSource = stage.AddComponent<AudioSource>();
		// ToArray gives the stage its own copy, so changing its colours leaves the static array
		// intact.
		s.colors = FlavourColors.ToArray();
		GameObject bowl = Img("Bowl3", stage.transform, 0, -0.4f, 360, 240, "Bowl");
		s.Testo = Img("Batter3", bowl.transform, 0, -0.3f, 300, 160, "Batter").GetComponent<Image>();
		s.Shelf = Img("Shelf3", stage.transform, 0, -3.5f, 700, 250, "Shelf");
		s.Shelf.AddComponent<Animator>();
		s.FirstIngredients = new GameObject[4];
		s.SecondIngredients = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			int type = i;
			s.SecondIngredients[i] = Img(Flavours[i] + "Overlay", bowl.transform, 0, -0.3f, 300, 160, Flavours[i] + "Overlay", false);
			// Flavours sit at x -1.8, -0.6, 0.6, 1.8 on the shelf.
			s.FirstIngredients[i] = Img(Flavours[i], s.Shelf.transform, -1.8f + 1.2f * i, -3.5f, 120, 120, Flavours[i]);
			Touch(s.FirstIngredients[i], () => s.InsertIngredients(type));
		}
		s.MixerObj = Img("Mixer3", stage.transform, 0, 0, 150, 300, "Mixer", false);
		s.particle = Particles(stage.transform, "Stage3Particles");
		return stage;
	}

	static GameObject Stage4(Transform stages, GameManager gm, Animator tutorial)
	{
		GameObject stage = Img("Stage4", stages, 0, 0, 720, 1280, "Kitchen", false);
		GameStep4Manager s = stage.AddComponent<GameStep4Manager>();
		s.gameManager = gm;
		s.Tutorial = tutorial;
		// Sprites Mold0 to Mold7.
		s.basketSprite = Arts("Mold", 8);
		GameObject tray = Img("MoldTray", stage.transform, 0, 1.1f, 500, 400, "MoldTray");
		s.basket2 = new Image[4];
		for (int i = 0; i < 4; i++)
		{
			// A 2×2 grid: i = 0 at (-1, 1.8), 1 at (1, 1.8), 2 at (-1, 0.4), 3 at (1, 0.4).
			float x = i % 2 == 0 ? -1 : 1, y = i < 2 ? 1.8f : 0.4f;
			Img("Hole" + i, tray.transform, x, y, 130, 130, "Hole");
			// Each spot is hidden over its hole and holds a hidden batter image.
			s.basket2[i] = Img("Spot" + i, tray.transform, x, y, 130, 130, null, false).GetComponent<Image>();
			s.basket2[i].gameObject.AddComponent<Animator>();
			Img("Spot" + i + "Batter", s.basket2[i].transform, x, y, 110, 110, "Batter", false);
		}
		s.Shelfs = Img("Shelves4", stage.transform, 0, -3.4f, 720, 400, "Shelves");
		s.basket1 = new Image[8];
		for (int i = 0; i < 8; i++)
		{
			int type = i;
			// Two rows of four at x -2.1, -0.7, 0.7, 2.1; molds 0–3 at y -2.8, molds 4–7 at y -4.
			s.basket1[i] = Img("Mold" + i, s.Shelfs.transform, -2.1f + 1.4f * (i % 4), i < 4 ? -2.8f : -4, 120, 120, "Mold" + i).GetComponent<Image>();
			Touch(s.basket1[i].gameObject, () => s.SelectBasket(type));
		}
		s.targetBasket = Img("Stage4Drag", stage.transform, 0, 0, 120, 120, null, false);
		s.Plate = Img("Plate", stage.transform, 0, 3.5f, 200, 200, "Plate", false);
		s.Plate.AddComponent<Animator>();
		s.testoImage = Img("PlateBatter", s.Plate.transform, 0, 3.5f, 160, 160, "Batter").GetComponent<Image>();
		s.CharImage = Img("Chef", stage.transform, 1.8f, 3.5f, 200, 300, "Chef", false);
		return stage;
	}

	static GameObject Stage5(Transform stages, GameManager gm, Animator tutorial)
	{
		GameObject stage = Img("Stage5", stages, 0, 0, 720, 1280, "Kitchen", false);
		GameStep5Manager s = stage.AddComponent<GameStep5Manager>();
		s.gameManager = gm;
		s.Tutorial = tutorial;
		s.audioSource = stage.AddComponent<AudioSource>();
		s.Dzin = stage.AddComponent<AudioSource>();
		s.basketSprite = Arts("Mold", 8);
		GameObject oven = Img("Oven", stage.transform, -0.2f, 1.4f, 420, 320, "Oven");
		s.CookerParent = oven.transform;
		// Doors[0] is the open door, shown; Doors[1] is the closed one, hidden.
		s.Doors = new[] { Img("DoorOpen", oven.transform, -2.1f, 1.4f, 100, 320, "DoorOpen"), Img("DoorClosed", oven.transform, -0.2f, 1.4f, 420, 320, "DoorClosed", false) };
		s.HotImage = Img("Heat", stage.transform, -0.2f, 1.4f, 420, 320, "Heat").AddComponent<Animator>();
		Touch(Img("Door", stage.transform, 2.1f, 2.4f, 140, 140, "DoorHandle"), s.OpenAndClosedDoor);
		// The fire button starts on the FireOff sprite, and SpriteButtonFireOn lists off first,
		// then on.
		s.ButtonFireOn = Img("Fire", stage.transform, 2.1f, 0.6f, 140, 140, "FireOff").GetComponent<Image>();
		Touch(s.ButtonFireOn.gameObject, s.OnFire);
		s.SpriteButtonFireOn = new[] { Art("FireOff"), Art("FireOn") };
		s.CookingSlider = Make("CookingSlider", stage.transform, 0, 3.8f).AddComponent<Slider>();
		// The handle starts hidden on Handle0; its sprites are Handle0 to Handle2.
		s.SliderHandleImage = Img("Handle", s.CookingSlider.transform, 0, 3.8f, 80, 80, "Handle0", false);
		s.SliderHandleImage.AddComponent<Animator>();
		s.SliderHundleSprites = Arts("Handle", 3);
		Img("Table", stage.transform, 0, -2.5f, 720, 300, "Table");
		// Two trays at the same place, both calling TouchForm: the table tray is shown, the oven
		// tray hidden.
		s.tableFormBacking = Tray(stage.transform, "Tray", true, s.TouchForm);
		s.targetFormBaking = Tray(stage.transform, "OvenTray", false, s.TouchForm);
		s.basket1 = Enumerable.Range(0, 4).Select(i => s.tableFormBacking.transform.GetChild(i).gameObject).ToArray();
		s.basket2 = Enumerable.Range(0, 4).Select(i => s.targetFormBaking.transform.GetChild(i).gameObject).ToArray();
		// Eight batter images, the table molds first and then the oven molds; child 0 of each mold
		// is its batter, because Tray makes the batter first.
		s.testo = s.basket1.Concat(s.basket2).Select(mold => mold.transform.GetChild(0).GetComponent<Image>()).ToArray();
		// Made after the trays, so whatever it holds draws over them.
		s.GeneralParent = Make("Stage5Top", stage.transform, 0, 0).transform;
		s.particle = Particles(stage.transform, "Stage5Particles");
		return stage;
	}

	// A tray of four molds on the table; each mold's child 0 is its batter, child 1 its baked top.
	static GameObject Tray(Transform stage, string name, bool active, Action touch)
	{
		GameObject tray = Img(name, stage, 0, -2.5f, 520, 160, "Tray", active);
		// The whole tray is one touch target; its molds have no Touchable.
		Touch(tray, touch);
		for (int i = 0; i < 4; i++)
		{
			// Molds sit at x -0.9, -0.3, 0.3 and 0.9, all at the tray's y of -2.5.
			float x = -0.9f + 0.6f * i;
			GameObject mold = Img(name + "Mold" + i, tray.transform, x, -2.5f, 110, 110, null);
			Img(name + "Mold" + i + "Batter", mold.transform, x, -2.45f, 100, 60, "Batter");
			// The baked top exists from the start, but transparent.
			Img(name + "Mold" + i + "Top", mold.transform, x, -2.35f, 110, 70, "CupcakeTop").GetComponent<Image>().color = new Color(1, 1, 1, 0);
		}
		return tray;
	}

	static GameObject Stage6(Transform stages, GameManager gm, Animator tutorial, Admob_Runner ads)
	{
		GameObject stage = Img("Stage6", stages, 0, 0, 720, 1280, "Kitchen", false);
		GameStep6Manager s = stage.AddComponent<GameStep6Manager>();
		s.Tutorial = tutorial;
		s.AllBasketSprite = Arts("Mold", 8);
		s.AllCreamSprite = Arts("Cream", 6);
		s.AllCandySprite = Arts("Candy", 5);
		// Four cupcakes at x -2.1, -0.7, 0.7, 2.1, built for decorating.
		s.Basket = Enumerable.Range(0, 4).Select(i => Cupcake(stage.transform, "Cupcake" + i, -2.1f + 1.4f * i, true)).ToArray();
		SliderManager carousel = Make("Carousel", stage.transform, 0, -3.5f).AddComponent<SliderManager>();
		// The cream row starts shown and the candy row hidden.
		carousel.ContentCream = Row(carousel.transform, "Cream", CreamRowX, true, s.PushCream);
		carousel.ContentCandy = Row(carousel.transform, "Candy", CandyRowX, false, s.PushCandy);
		// Children come in creation order, so AllCream[i] is item Cream i.
		s.AllCream = Enumerable.Range(0, 6).Select(i => carousel.ContentCream.GetChild(i).GetComponent<Image>()).ToArray();
		s.AllCandy = Enumerable.Range(0, 5).Select(i => carousel.ContentCandy.GetChild(i).GetComponent<Image>()).ToArray();
		Touch(Img("Left", carousel.transform, -2.4f, -3.5f, 100, 100, "ArrowLeft"), () => carousel.Move("Left"));
		Touch(Img("Right", carousel.transform, 2.4f, -3.5f, 100, 100, "ArrowRight"), () => carousel.Move("Right"));
		// Child 5 is the last cream.
		Transform lockedCream = carousel.ContentCream.GetChild(5);
		// The lock is a child of that cream at the same x, so it draws over it; both are touchable
		// and at equal distance, and Press's tie rule picks the lock.
		LockVideoRewarded locked = Img("Lock", lockedCream, lockedCream.position.x, -3.5f, 100, 100, "Lock").AddComponent<LockVideoRewarded>();
		locked.Ads = ads;
		Touch(locked.gameObject, locked.ShowVideoRewarded);
		// Drag images and the Ok button start hidden.
		s.targetCream = Img("CreamDrag", stage.transform, 0, 0, 140, 100, null, false);
		s.targetCandy = Img("CandyDrag", stage.transform, 0, 0, 50, 50, null, false);
		s.butttonOkey = Img("Ok", stage.transform, 0, 2.8f, 200, 100, "OkButton", false);
		// The decorating stage has no GameManager of its own: its button hands on to it.
		Touch(s.butttonOkey, () =>
		{
			// The stage's own completion runs before the GameManager's.
			s.StageComplite();
			gm.StageComplite();
		});
		return stage;
	}

	// A carousel row; moving the row to rowX[i] centres its item i.
	static Transform Row(Transform carousel, string item, float[] rowX, bool active, Action<int> push)
	{
		// The row starts at rowX[0], so item 0 starts centred at x 0.
		GameObject row = Make(item + "Row", carousel, rowX[0], -3.5f, active);
		for (int i = 0; i < rowX.Length; i++)
		{
			int type = i;
			// Item i is placed at rowX[0] - rowX[i], an offset of -rowX[i] from the row, so moving
			// the row to rowX[i] brings it to x 0. For cream 5: 1.53 - (-1.5) = 3.03 at first, and
			// 0 once the row is at -1.5.
			Touch(Img(item + i, row.transform, rowX[0] - rowX[i], -3.5f, 100, 100, item + i), () => push(type));
		}
		return row.transform;
	}

	static GameObject Stage7(Transform stages, GameManager gm, Animator tutorial)
	{
		GameObject stage = Img("Stage7", stages, 0, 0, 720, 1280, "Kitchen", false);
		GameStep7Manager s = stage.AddComponent<GameStep7Manager>();
		s.gameManager = gm;
		s.Tutorial = tutorial;
		s.AllBasketSprite = Arts("Mold", 8);
		s.AllCreamSprite = Arts("Cream", 6);
		s.AllCandySprite = Arts("Candy", 5);
		// Built not for decorating: the cream and candies show and there is no empty top.
		s.Basket = Enumerable.Range(0, 4).Select(i => Cupcake(stage.transform, "Cake" + i, -2.1f + 1.4f * i, false)).ToArray();
		// The bite image is made hidden, and Bites is made as their parent.
		s.Mask = Img("Bite", stage.transform, 0, 0, 150, 150, "Bite", false);
		s.RealImage = Img("EmptyTable", stage.transform, 0, 0, 720, 1280, "EmptyTable", false);
		s.GeneralParent = Make("Bites", stage.transform, 0, 0).transform;
		return stage;
	}

	// A cupcake with its cream and five candies; while decorating, an empty top comes first and
	// the cream and candies are hidden.
	static GameObject Cupcake(Transform stage, string name, float x, bool decorating)
	{
		// The base has no sprite of its own.
		GameObject cupcake = Img(name, stage, x, 0.5f, 140, 140, null);
		if (decorating) Img(name + "Top", cupcake.transform, x, 0.8f, 140, 100, "EmptyTop");
		// The cream has no sprite, and it is hidden while decorating.
		Img(name + "Cream", cupcake.transform, x, 0.8f, 140, 100, null, !decorating);
		GameObject candies = Make(name + "Candies", cupcake.transform, x, 0.8f);
		// Candies run from x - 0.4 to x + 0.4 in steps of 0.2; for x = -2.1 that is -2.5 to -1.7.
		for (int i = 0; i < 5; i++) Img(name + "Candy" + i, candies.transform, x - 0.4f + 0.2f * i, 0.9f, 50, 50, "Candy" + i, !decorating);
		return cupcake;
	}

	static ParticleSystem Particles(Transform stage, string name)
	{
		ParticleSystem particle = Make(name, stage, 0, 0).AddComponent<ParticleSystem>();
		// The particle object also carries its own AudioSource.
		particle.gameObject.AddComponent<AudioSource>();
		return particle;
	}

	static GameObject Make(string name, Transform parent, float x, float y, bool active = true)
	{
		GameObject go = new GameObject();
		go.name = name;
		// The parent is set before the position, which is given in world units.
		go.transform.SetParent(parent);
		go.transform.position = new Vector2(x, y);
		go.SetActive(active);
		return go;
	}

	static GameObject Img(string name, Transform parent, float x, float y, float width, float height, string sprite, bool active = true)
	{
		GameObject go = Make(name, parent, x, y, active);
		// GetComponent is used straight after Make, so every object needs a RectTransform; Press
		// and Look read it too. Sizes are in pixels: a 300-wide button is hit when |dx| × 128 ≤
		// 150, so within about 1.17 units of its centre.
		go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
		go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
		// A null sprite name leaves the image with no sprite, which Look prints as "no sprite".
		go.AddComponent<Image>().sprite = sprite == null ? null : Art(sprite);
		return go;
	}

	static void Touch(GameObject go, Action action)
	{
		// Commands.Press calls this action when the object is the one touched.
		go.AddComponent<Touchable>().action = action;
	}

	static Sprite Art(string name)
	{
		if (!art.TryGetValue(name, out Sprite sprite))
		{
			// Each new name gets a blank 1×1 texture named after it; the same name returns the
			// cached sprite.
			Texture2D blank = new Texture2D(1, 1);
			blank.name = name;
			art[name] = sprite = Sprite.Create(blank, new Rect(0, 0, 1, 1), Vector2.zero);
		}
		return sprite;
	}

	static Sprite[] Arts(string name, int count)
	{
		// Names run name0 to name(count-1); for example, Arts("Handle", 3) gives Handle0, Handle1
		// and Handle2.
		return Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();
	}
}
