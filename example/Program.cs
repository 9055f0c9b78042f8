// The console host: it does the Unity player's part for the game's scripts. It builds the scenes as
// the editor would hold them, runs frames, and passes typed clicks and keys to the game.
using System;
using System.Globalization;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Reads one command per line until the word quit, the end of input, or Application.Quit
	/// setting Engine.quit; each line is trimmed before it is compared or run.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		// Engine.quit is tested before ReadLine, so after a quit the host stops without waiting
		// for another line.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Do(line.Trim());
	}

	/// <summary>Registers the scenes in build order and the levels, loads MainMenu and runs one frame.</summary>
	public static void Start()
	{
		// Boot clears the scenes and saved values, so a second Start, as the tests make, begins a
		// fresh run; the order of AddScene gives the build indices 0 to 3 that
		// Application.LoadLevel(int) and loadedLevel use.
		Engine.Boot();
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("InAppurchase", InAppurchase);
		Engine.AddScene("Madlevel", Madlevel);
		Engine.AddScene("Gameplay", Gameplay);
		// The configuration has to be in place before the Madlevel scene is built, since its
		// builder reads the level list.
		MadLevel.activeConfiguration = Levels();
		// LoadLevel only marks the scene pending; the Frame below builds it at its end and then
		// calls Start on its behaviours, so the menu is ready when Start returns.
		Application.LoadLevel("MainMenu");
		Engine.Frame();
	}

	public static void Do(string command)
	{
		// At most two parts: "click Level 3" gives the command click and the argument Level 3, so
		// button names keep their spaces.
		string[] words = command.Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
			case "click":
				Click(argument);
				break;
			case "key":
				Escape(argument);
				break;
			case "wait":
				// Seconds become whole frames: wait 1.2 divided by the float frame length 0.1
				// comes to just under 12 in double arithmetic and rounds to 12; an argument that
				// is not a number makes double.Parse throw a FormatException out of Do.
				double frames = Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / Engine.frameSeconds);
				for (int i = 0; i < frames; i++)
					Engine.Frame();
				break;
			case "civilian":
			case "lamppost":
				Hit(words[0]);
				break;
			case "show":
				Show();
				break;
			// A blank line runs no frame.
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + command);
				break;
		}
	}

	/// <summary>
	/// Level 1 to Level 20 keep groupId 0 and take order n, scene Gameplay and arguments A plus n,
	/// so Level 3 loads Gameplay with A3; the Madlevel entry is of type Other and gets no button on
	/// the select screen.
	/// </summary>
	static MadLevelConfiguration Levels()
	{
		MadLevelConfiguration configuration = new MadLevelConfiguration();
		// Its id is 0 because the levels leave groupId at its default 0, and LoadLevelByName finds
		// the group by that id.
		configuration.groups.Add(new MadLevelConfiguration.Group { id = 0, name = "Default" });
		configuration.levels.Add(new MadLevelConfiguration.Level { name = "Madlevel", type = MadLevel.Type.Other, sceneName = "Madlevel" });
		for (int n = 1; n <= 20; n++)
			configuration.levels.Add(new MadLevelConfiguration.Level {
				name = "Level " + n, type = MadLevel.Type.Level, order = n, sceneName = "Gameplay", arguments = "A" + n
			});
		return configuration;
	}

	/// <summary>
	/// Behaviours are added before their fields are set; that is in time because Start runs only
	/// after the builder returns, during the frame's scene load.
	/// </summary>
	static void MainMenu()
	{
		GameObject menu = new GameObject("mainmenu");
		menu.AddComponent<AudioSource>();
		mainmenu m = menu.AddComponent<mainmenu>();
		m.sound_touch = new AudioClip("touch");
		m.exitwind = NewCanvas("ExitWindow");
		NewButton(m.exitwind, "Yes", m.yespressed);
		NewButton(m.exitwind, "No", m.Nopressed);
		NewButton(m.exitwind, "Back", m.back);
		m.ratewind = NewCanvas("RateWindow");
		NewButton(m.ratewind, "Later", m.later);
		Canvas main = NewCanvas("Main");
		m.playbtn = NewButton(main, "Play", m.play);
		m.morebtn = NewButton(main, "More", m.moregames);
		m.ratebtn = NewButton(main, "Rate", m.rateUrl);
		m.exitbtn = NewButton(main, "Exit", m.exit);
		m.volumeBtn = NewButton(main, "Volume", m.triggerAudio);
		// Resources.Load gives null when no file named on lies in the Resources folder beside the
		// program; Show then lists the button without a sprite name.
		m.volumeBtn.gameObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("on");
		NewButton(main, "Facebook", m.fbLink);
		m.btn1 = NewButton(main, "NoAds", null).gameObject;
		m.btn1.AddComponent<IAPController>().productId = "no_ads";
	}

	static void InAppurchase()
	{
		GameObject screen = new GameObject("inappurchase");
		screen.AddComponent<AudioSource>();
		inappurchase s = screen.AddComponent<inappurchase>();
		s.sound_touch = new AudioClip("touch");
		s.bikes = Enumerable.Range(1, 3).Select(n => new GameObject("Vehicle" + n)).ToArray();
		s.maincanvas = NewCanvas("Main");
		s.score = NewText(s.maincanvas, "Score");
		s.carprice = NewText(s.maincanvas, "Price");
		NewButton(s.maincanvas, "Next", s.nextteam);
		NewButton(s.maincanvas, "Back", s.backteam);
		NewButton(s.maincanvas, "Select", s.bikeselect);
		s.buy = NewButton(s.maincanvas, "Buy", s.bikeselect);
		s.play = NewButton(s.maincanvas, "Play", s.playlevel);
		s.buycar = NewCanvas("BuyCar");
		NewButton(s.buycar, "Yes", s.BUYCAR);
		NewButton(s.buycar, "No", s.DNTBUYCAR);
		s.notEnoughscr = NewCanvas("NotEnough");
		NewButton(s.notEnoughscr, "Watch", s.watchVideo);
		NewButton(s.notEnoughscr, "OK", s.OK);
	}

	/// <summary>The level select screen: a button for each level, loading it through the level manager.</summary>
	static void Madlevel()
	{
		// Only entries of type Level get a button; each lambda captures its own foreach variable,
		// so the button named Level 3 loads Level 3.
		Canvas select = NewCanvas("Levels");
		foreach (MadLevelConfiguration.Level level in MadLevel.activeConfiguration.levels.Where(l => l.type == MadLevel.Type.Level))
			NewButton(select, level.name, () => MadLevel.LoadLevelByName(level.name));
	}

	static void Gameplay()
	{
		GameObject level = new GameObject("gameplay");
		level.AddComponent<AudioSource>();
		gameplay g = level.AddComponent<gameplay>();
		g.sound_touch = new AudioClip("touch");
		g.Win_Sound = new AudioClip("win");
		g.Startcanvas = NewCanvas("Start");
		g.lvl = NewText(g.Startcanvas, "Goal");
		NewButton(g.Startcanvas, "OK", g.ok);
		g.successwind = NewCanvas("Success");
		g.totltxt = NewText(g.successwind, "Total");
		NewButton(g.successwind, "Next", g.nextLevel);
		HomeAndRestart(g, g.successwind);
		g.failwind = NewCanvas("Fail");
		g.failed_txt = NewText(g.failwind, "Total");
		HomeAndRestart(g, g.failwind);
		g.pausewind = NewCanvas("Pause");
		NewButton(g.pausewind, "Resume", g.ResumeButton);
		HomeAndRestart(g, g.pausewind);
		g.RateWind = NewCanvas("Rate");
		NewButton(g.RateWind, "Rate", g.Rate1);
		NewButton(g.RateWind, "NoRate", g.NoRate);
		Canvas hud = NewCanvas("HUD");
		g.Time1 = NewText(hud, "Time");
		g.leveltxt = NewText(hud, "Score", "0");
		NewButton(hud, "Pause", g.pausebutton);
		NewButton(hud, "RateUs", g.RateButton);
		GameObject player = new GameObject("Player");
		JoystickEvent events = player.AddComponent<JoystickEvent>();
		g.joystick = new GameObject("Joystick");
		// The second constructor argument is the parent, giving the chain Joystick, Canvas, Panel;
		// Joystick has no Canvas component, so Show lists it among the objects outside canvases.
		GameObject canvas = new GameObject("Canvas", g.joystick);
		canvas.AddComponent<Canvas>();
		GameObject panel = new GameObject("Panel", canvas);
		NewButton(panel.transform, "Attack1", null);
		NewButton(panel.transform, "Attack2", events.Attack2Down);
		g.cam1 = new GameObject("Cam1");
		g.cam2 = new GameObject("Cam2");
		g.Player_1 = new[] { player.transform };
		// Spawn n stands at x = 100 times n, so Spawn3 is at (300, 0, 0).
		g.Player_pos = Enumerable.Range(1, 20).Select(n => Place("Spawn" + n, new Vector3(100 * n, 0, 0))).ToArray();
		g.Current_player = Enumerable.Range(1, 3).Select(n => new GameObject("PlayerVehicle" + n)).ToArray();
		// Car stands 10 units from Spawn1 and FarCar 60; each has a Rigidbody and a MeterCheck
		// holding the player transform three times.
		Launchable("Car", new Vector3(110, 0, 0), player.transform);
		Launchable("FarCar", new Vector3(100, 0, 60), player.transform);
	}

	static void HomeAndRestart(gameplay g, Canvas window)
	{
		NewButton(window, "Home", g.HomeButton);
		NewButton(window, "Restart", g.RestartButton);
	}

	static GameObject Place(string name, Vector3 position)
	{
		GameObject o = new GameObject(name);
		o.transform.position = position;
		return o;
	}

	static void Launchable(string name, Vector3 position, Transform player)
	{
		GameObject o = Place(name, position);
		o.AddComponent<Rigidbody>();
		o.AddComponent<MeterCheck>().Gorilla = new[] { player, player, player };
	}

	static Canvas NewCanvas(string name)
	{
		return new GameObject(name).AddComponent<Canvas>();
	}

	static Button NewButton(Component parent, string name, Action onClick)
	{
		// The button is a child of the parent's object, so it is shown only while that object is
		// active, and CanvasOf reaches the canvas through the parent chain.
		Button button = new GameObject(name, parent.gameObject).AddComponent<Button>();
		// With a null action the button gets no listener, and a click on it runs a frame and
		// nothing else from the host.
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	static Text NewText(Component parent, string name, string value = "")
	{
		Text text = new GameObject(name, parent.gameObject).AddComponent<Text>();
		text.text = value;
		return text;
	}

	/// <summary>Presses a button if a person could: its object shown, the button enabled, its canvas enabled.</summary>
	static void Click(string name)
	{
		// Names such as Home, OK or Total recur across windows; the first pressable match is
		// taken, so Home presses the button of whichever window's canvas is enabled.
		Button button = Engine.objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && Pressable(b));
		if (button == null) {
			Console.WriteLine(name + " can't be pressed");
			// A button that can't be pressed still costs one frame, so command timing stays the
			// same.
			Engine.Frame();
		} else {
			// The listeners run as the frame's input, before Start and Update, and a scene load
			// they ask for happens at that frame's end.
			Engine.Frame(button.onClick.Invoke);
		}
	}

	/// <summary>
	/// Escape is held for one frame, where GetKey sees it, then released for a second frame, where
	/// GetKeyUp sees it because the last frame's keys still hold it.
	/// </summary>
	static void Escape(string key)
	{
		if (key != "escape") {
			Console.WriteLine("unknown key: " + key);
			return;
		}
		Input.held.Add(KeyCode.Escape);
		Engine.Frame();
		Input.held.Remove(KeyCode.Escape);
		Engine.Frame();
	}

	/// <summary>Stands in for the level's civilians and lampposts, which are not in this project.</summary>
	static void Hit(string what)
	{
		// FindObjectOfType looks only at objects shown in the hierarchy.
		gameplay g = MonoBehaviour.FindObjectOfType(typeof(gameplay)) as gameplay;
		if (g == null) {
			Console.WriteLine("no level is running");
			return;
		}
		if (what == "civilian")
			g.civildead = true;
		else
			g.Lamposttrig = true;
		// One frame is run so the level's scripts can act on the flag.
		Engine.Frame();
	}

	/// <summary>
	/// Enabled canvases on shown objects come first, each with the shown objects whose nearest
	/// canvas it is; texts are always listed, buttons only when pressable; then every shown object
	/// outside any canvas is listed with its position.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Engine.sceneName);
		var shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
		foreach (Canvas canvas in shown.Select(o => o.GetComponent<Canvas>()).Where(c => c != null && c.enabled)) {
			Console.WriteLine("canvas " + canvas.gameObject.name);
			foreach (GameObject o in shown.Where(o => o != canvas.gameObject && CanvasOf(o) == canvas)) {
				Text text = o.GetComponent<Text>();
				Button button = o.GetComponent<Button>();
				Image image = o.GetComponent<Image>();
				if (text != null)
					Console.WriteLine("  text " + o.name + ": " + text.text);
				if (button != null && Pressable(button))
					Console.WriteLine("  button " + o.name + (image != null && image.sprite != null ? " (" + image.sprite.name + ")" : ""));
			}
		}
		foreach (GameObject o in shown.Where(o => CanvasOf(o) == null))
			Console.WriteLine(o.name + " " + o.transform.position);
	}

	/// <summary>
	/// Walks from the object itself up through its parents and stops at the first Canvas, so a
	/// canvas object is its own canvas; gives null when none is found.
	/// </summary>
	static Canvas CanvasOf(GameObject o)
	{
		Canvas canvas = null;
		for (Transform t = o.transform; t != null && canvas == null; t = t.parent)
			canvas = t.GetComponent<Canvas>();
		return canvas;
	}

	static bool Pressable(Button button)
	{
		// A window can be hidden by disabling its Canvas while its objects stay active, so the
		// canvas's enabled flag has to be checked as well.
		return button.gameObject.activeInHierarchy && button.enabled && CanvasOf(button.gameObject).enabled;
	}
}
