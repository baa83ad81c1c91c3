// Host example: does the engine's part that the scenes and the physics would. It builds the four
// scenes in code as their Inspector wiring would, starts on Menu and plays commands from standard
// input, one a line, printing a status line after each.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the scripts: builds each scene when it loads, steps frames, stands
/// in for physics by sending trigger calls, and prints a status line after each command.
/// </summary>
public static class Program {
	public static save_data saves;

	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start() {
		Engine.Reset();
		// The save object is kept across loads, so Wire hands every scene the same instance. Run
		// leaves kept objects out, so it never takes commands.
		saves = Make("save_data").AddComponent<save_data>();
		UnityEngine.Object.DontDestroyOnLoad(saves.gameObject);
		Engine.Scenes["Menu"] = () => Wire(Make("Menu").AddComponent<Menu>(), null);
		Engine.Scenes["Player_Customization"] = () => {
			var menu = Make("Customization_menu").AddComponent<Customization_menu>();
			menu.Pengu = Make("Pengu").AddComponent<Animator>();
			// These are the prices the shop's Texts show. The tests expect exactly these numbers.
			menu.s_g_hat = 6; menu.s_tie = 3; menu.s_cap = 5; menu.s_glasses = 4;
			menu.s_mask = 8; menu.s_tounge = 2; menu.s_cape = 10; menu.s_cake = 12;
			Wire(menu, menu.Pengu.gameObject);
		};
		Engine.Scenes["loading"] = () => {
			var l = Make("loading").AddComponent<loading>();
			l.time_to_load = 3;
			l.ad_code = "penguin-test";
		};
		Engine.Scenes["Game"] = BuildGame;
		// LoadLevel only marks the scene as pending; Frame(0) builds it and runs Awake and Start
		// without advancing time.
		Application.LoadLevel("Menu");
		Frame(0);
		Status();
	}

	static void BuildGame() {
		var gm = Make("Game_manager").AddComponent<Game_Manager>();
		gm.GUI_ = Wire(Make("in_game_GUI").AddComponent<in_game_GUI>(), null);
		gm.Tile = Prefab("Tile");
		// Frame passes the tile's Collider to the removal box, so every copy of the tile needs
		// one.
		gm.Tile.AddComponent<Collider>();
		var tile = gm.Tile.AddComponent<Tile_script>();
		foreach (var f in typeof(Tile_script).GetFields().Where(f => f.FieldType == typeof(GameObject))) {
			// The lane comes from the field name's last character: '2' gives x 0, '3' gives 1.1,
			// '1' gives -1.1, and anything from '4' upward gives 0.
			int lane = f.Name[^1] - '2';
			var g = Make(f.Name, gm.Tile, lane < 2 ? lane * 1.1f : 0, 0);
			g.SetActive(false);
			f.SetValue(tile, g);
			if (f.Name.StartsWith("coins"))
				for (int i = 0; i < 3; i++) Obstacle(Make("coin", g, 0, i * -2), "coin");
			else Obstacle(g, f.Name.StartsWith("slide") ? "slide" : "tree");
		}
		gm.container = Make("container");
		gm.speed = 5;
		gm.tiles_spawn_rate_fixed = 1.2f;
		gm.Diffi = 2;
		Wire(gm, null);

		var player = Make("Player");
		player.tag = "Player";
		player.AddComponent<Animator>();
		player.AddComponent<Collider>();
		var p = player.AddComponent<Player_script>();
		p.moving_speed = 3;
		p.GM = gm;
		p.jumping_effect = Prefab("jumping_effect");
		p.hit_effect = Prefab("hit_effect");
		Wire(p, player);
		Wire(player.AddComponent<customization>(), player);

		// Any tile whose world y goes above 10 counts as having scrolled past.
		var box = Make("Removal_Box", null, 0, 10);
		box.AddComponent<Collider>();
		box.AddComponent<Removal_Box>();
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0) {
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Prefab(string name) {
		var g = Make(name);
		// Out of the scene list, the template gets no Awake, Start or Update and is not counted;
		// only its Instantiate copies play.
		Engine.Scene.Remove(g);
		return g;
	}

	static void Obstacle(GameObject g, string type) {
		g.AddComponent<Collider>();
		g.AddComponent<obstacle_script>().type = type;
	}

	/// <summary>Fills the script's unset fields as the Inspector would: the save object, a Text, a clip
	/// or an AudioSource named after the field, and for a GameObject a hidden child of holder.</summary>
	static T Wire<T>(T script, GameObject holder) where T : Component {
		// Only null fields are filled, so references set before Wire, such as Pengu, are kept. A
		// value-type field is never null here, so the prices are left alone.
		foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(script) == null)) {
			var t = f.FieldType;
			f.SetValue(script, t == typeof(save_data) ? saves
				: t == typeof(Text) ? Make(f.Name).AddComponent<Text>()
				: t == typeof(AudioClip) ? new AudioClip { name = f.Name }
				: t == typeof(AudioSource) ? script.gameObject.AddComponent<AudioSource>()
				: t == typeof(GameObject) ? Make(f.Name, holder ?? script.gameObject)
				: null);
			(f.GetValue(script) as GameObject)?.SetActive(false);
		}
		return script;
	}

	public static T Find<T>() => Engine.Objects().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

	static void Frame(float seconds) {
		Engine.Frame(seconds);
		var box = Find<Removal_Box>();
		if (box == null) return;
		// This takes a snapshot because the trigger may destroy tiles during the loop.
		foreach (var tile in Engine.Objects().Where(g => g.GetComponent<Tile_script>() != null).ToList())
			if (tile.transform.position.y > box.transform.position.y) Engine.Send(box, "OnTriggerEnter", tile.GetComponent<Collider>());
	}

	public static void Run(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		float value = 0;
		if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out value)) {
			// A wait runs as 1/64 s frames, and a part frame rounds up: wait 1.5 is 96 frames, and
			// wait 0.01 is 1.
			for (int i = 0; i < value * 64; i++) Frame(1 / 64f);
		} else if (w.Length == 2 && w[0] == "axis" && float.TryParse(w[1], out value)) {
			Input.axes["Horizontal"] = value;
		} else if (w.Length == 2 && w[0] == "hit") {
			var player = Engine.Objects().FirstOrDefault(g => g.tag == "Player");
			// Only active obstacles count; the first of that type in scene order is hit.
			var target = Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<obstacle_script>())
				.FirstOrDefault(o => o != null && o.type == w[1]);
			if (player == null || target == null) Console.WriteLine("nothing of type " + w[1] + " in play");
			else Engine.Send(target, "OnTriggerEnter", player.GetComponent<Collider>());
		} else {
			// A command is a public, parameterless method declared on an active script's own
			// class, not inherited. The first match in scene order runs.
			var script = Engine.Scripts(Engine.Objects().Except(Engine.Kept)).FirstOrDefault(c =>
				c.GetType().GetMethod(w[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.GetParameters().Length == 0);
			if (w.Length > 1 || script == null) Console.WriteLine("unknown command: " + line);
			else Engine.Send(script, w[0]);
		}
		// The zero-length frame carries out any level load the command asked for before the status
		// line.
		Frame(0);
		Status();
	}

	/// <summary>The scene, every Text, the accessories worn, the in-game screens and the run's state.</summary>
	static void Status() {
		var shown = Engine.Objects().Where(g => g.activeInHierarchy).ToList();
		var s = "[" + Engine.SceneName + "] " + string.Join(" ", shown.Select(g => g.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + "=" + t.text))
			+ " | worn: " + string.Join(",", shown.Where(g => g.transform.parent?.GetComponent<Animator>() != null).Select(g => g.name));
		var gui = Find<in_game_GUI>();
		var p = Find<Player_script>();
		// The GUI exists only in the Game scene, where the player is assumed present too.
		if (gui != null)
			s += " | pause=" + gui.pause_menu.activeSelf + " game_over=" + gui.game_over_screen.activeSelf
				+ " | x=" + p.transform.position.x.ToString("0.00") + " anim=" + string.Join(",", p.GetComponent<Animator>().bools.Where(b => b.Value).Select(b => b.Key))
				+ " speed=" + p.GM.speed + " timeScale=" + Time.timeScale + " tiles=" + shown.Count(g => g.GetComponent<Tile_script>() != null)
				+ string.Concat(new[] { "slide", "tree", "coin" }.Select(t => " " + t + "s=" + shown.Count(g => g.GetComponent<obstacle_script>()?.type == t)));
		Console.WriteLine(s);
	}
}
