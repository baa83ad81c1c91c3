using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays commands through the host example's scenes as a user types them.
public class GameTests {
	StringWriter output = new StringWriter();

	string Play(string commands) {
		// Program.Start resets the engine's statics, so each Play begins with empty PlayerPrefs,
		// no axes and timeScale 1.
		Console.SetOut(output = new StringWriter());
		Program.Start();
		Then(commands);
		return output.ToString();
	}

	string Then(string commands) {
		// Then returns only what these commands printed, but output keeps growing for later calls
		// to Last.
		int from = output.ToString().Length;
		foreach (var c in commands.Split(';')) Program.Run(c);
		return output.ToString().Substring(from);
	}

	/// <summary>
	/// The status line is always the last line a command prints.
	/// </summary>
	static string Last(string output) => output.TrimEnd().Split('\n').Last();

	// A run with one ramp jump, so that the best score is above 0, and the given coins; then the shop.
	static string Earn(int coins) =>
		"start_game;play_game;wait 3;hit slide;" + string.Concat(Enumerable.Repeat("hit coin;", coins)) + "end_jump;hit tree;shop_btn";

	[Fact]
	public void Menu_opens_first_and_start_game_goes_to_the_shop() {
		var o = Play("start_game");
		Assert.StartsWith("Resetting\n[Menu]", o);
		Assert.StartsWith("[Player_Customization]", Last(o));
	}

	[Fact]
	public void More_games_opens_the_store_search_from_menu_and_run() {
		var o = Play("more_games;start_game;play_game;more_games");
		// One store search comes from the menu and one from the run. The split count minus one is
		// the number of occurrences.
		Assert.Equal(2, o.Split("open: market://search?q=pub:Example+Studio").Length - 1);
	}

	[Fact]
	public void Shop_shows_prices_and_balance() {
		Assert.Contains("score_txt=3 gh_p=6 t_p=3 c_p=5 g_p=4 m_p=8 to_p=2 ca_p=10 cake_p=12", Last(Play(Earn(3))));
	}

	[Fact]
	public void Buying_charges_once_saves_and_wears_or_is_locked() {
		var o = Last(Play(Earn(3) + ";tie_btn"));
		Assert.StartsWith("[Player_Customization] score_txt=0", o);
		Assert.EndsWith("worn: tie", o);
		// The tie costs 3, so Earn(3) leaves 0 coins.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("tie"), PlayerPrefs.GetInt("coins")));
		// With 0 coins the hat, priced 6, stays locked, and the status line is unchanged.
		Assert.Equal("LOCKED\n" + o, Then("g_h_btn").TrimEnd());
		Assert.Equal(0, PlayerPrefs.GetInt("ghat"));
	}

	[Fact]
	public void Owned_items_toggle_free_head_items_replace_and_others_stack() {
		// Earn(11) pays exactly for glasses 4, tounge 2 and cap 5. The cap then replaces the
		// glasses while tounge stays.
		Assert.EndsWith("worn: cap,tounge", Last(Play(Earn(11) + ";glasses_btn;tounge_btn;cap_btn")));
		// Glasses already bought cost nothing to wear again, so the balance stays 0.
		Assert.Contains("score_txt=0", Last(Then("glasses_btn")));
		Assert.EndsWith("worn: glasses,tounge", Last(output.ToString()));
		Assert.EndsWith("worn: tounge", Last(Then("glasses_btn")));
		Assert.DoesNotContain("LOCKED", output.ToString());
	}

	[Fact]
	public void Shop_exits_start_a_run_or_return_to_menu() {
		Assert.StartsWith("[Game]", Last(Play("start_game;play_game")));
		Assert.StartsWith("[Menu]", Last(Play("start_game;back_btn")));
	}

	[Fact]
	public void Worn_accessories_show_on_the_player_in_the_run() {
		Assert.Contains("worn: tie |", Last(Play(Earn(3) + ";tie_btn;play_game")));
	}

	[Fact]
	public void Run_scrolls_spawns_and_lays_out_every_second_tile() {
		Assert.Contains("score_txt=0 coins_txt=0", Last(Play("start_game;play_game")));
		// The coin count is three per coins group.
		Assert.EndsWith("tiles=10 slides=0 trees=0 coins=30", Last(output.ToString()));
		Assert.EndsWith("tiles=11 slides=0 trees=0 coins=33", Last(Then("wait 1.3")));
		Assert.EndsWith("tiles=11 slides=1 trees=2 coins=33", Last(Then("wait 1.2")));
	}

	[Fact]
	public void Steering_stops_about_the_edges() {
		// Steering stops about 1.13 from the centre on either side.
		Assert.Contains("x=1.13 ", Last(Play("start_game;play_game;axis 1;wait 1.5")));
		Assert.Contains("x=-1.13 ", Last(Then("axis 0;push_btn_left;wait 2")));
	}

	[Fact]
	public void Ramp_jump_scores_and_ignores_trees_until_end_jump() {
		var o = Play("start_game;play_game;wait 3;hit slide");
		Assert.Contains("sound: jump_sound", o);
		Assert.Contains(Engine.Objects(), g => g.name == "jumping_effect");
		Assert.Contains(" anim=stunt1 ", Last(o));
		Assert.InRange(Program.Find<Game_Manager>().score, 20, 25);
		Assert.DoesNotContain("hit_sound", Then("hit tree"));
		Assert.Contains("hit_sound", Then("end_jump;hit tree"));
	}

	[Fact]
	public void Every_fifth_jump_adds_speed_below_the_cap() {
		Play("start_game;play_game;wait 3;hit slide;hit slide;hit slide;hit slide");
		Assert.Contains("speed=5 ", Last(output.ToString()));
		Assert.Contains("speed=5.1 ", Last(Then("hit slide")));
		// From 10.45 the next fifth jump reaches 10.55, and the following five add nothing.
		Program.Find<Game_Manager>().speed = 10.45f;
		Assert.Contains("speed=10.55 ", Last(Then("hit slide;hit slide;hit slide;hit slide;hit slide")));
		Assert.Contains("speed=10.55 ", Last(Then("hit slide;hit slide;hit slide;hit slide;hit slide")));
	}

	[Fact]
	public void Coin_is_taken_counted_and_shown() {
		var o = Play("start_game;play_game;hit coin");
		Assert.Contains("sound: coin_sound", o);
		Assert.Contains("coins_txt=1 ", Last(o));
		Assert.EndsWith("coins=29", Last(o));
	}

	[Fact]
	public void Tree_ends_the_run_saves_and_shows_game_over_later() {
		var o = Play("start_game;play_game;wait 3;hit coin;hit tree;axis 1");
		Assert.Contains("sound: hit_sound", o);
		Assert.Contains(" anim=death ", Last(o));
		Assert.Equal(1, PlayerPrefs.GetInt("coins"));
		// After the tree the status must stay frozen, even with steering input, apart from
		// game_over turning true after about 2 s.
		var stopped = Last(o).Replace("game_over=False", "game_over=True");
		Assert.Contains("game_over=False", Last(Then("wait 1.9")));
		Assert.Equal(stopped, Last(Then("wait 0.2")));
	}

	[Fact]
	public void Best_score_is_kept_only_when_higher() {
		Play(Earn(1));
		int best = PlayerPrefs.GetInt("score");
		Then("play_game;wait 3;hit coin;hit tree");
		// The second run scores lower, so the best score stays, while coins add up, 1 + 1 = 2.
		Assert.Equal((best, 2), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("coins")));
	}

	[Fact]
	public void Pause_freezes_the_run_and_resumes() {
		var paused = Last(Play("start_game;play_game;axis 1;wait 0.5;pause_game"));
		Assert.Contains("pause=True game_over=False", paused);
		Assert.Contains("timeScale=0 ", paused);
		Assert.Equal(paused, Last(Then("wait 2")));
		Assert.Contains("pause=False game_over=False", Last(Then("pause_game;wait 0.5")));
		Assert.Contains("timeScale=1 ", Last(output.ToString()));
		// Part 3 holds x, anim and speed; it changes only if the run moved after resuming.
		Assert.NotEqual(paused.Split('|')[3], Last(output.ToString()).Split('|')[3]);
	}

	[Fact]
	public void In_game_buttons_leave_the_run_with_time_running() {
		foreach (var (button, scene) in new[] { ("restart_btn", "[loading]"), ("shop_btn", "[Player_Customization]"), ("quit_session", "[Menu]") }) {
			Assert.StartsWith(scene, Last(Play("start_game;play_game;pause_game;" + button)));
			// Leaving through a button must set timeScale back to 1, even from the pause menu.
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void Loading_shows_an_advert_then_loads_the_game() {
		Play("start_game;play_game;restart_btn");
		// The loading scene waits time_to_load, 3 s: it is still loading at 2.9 s and in Game by
		// 3.1 s.
		Assert.StartsWith("[loading]", Last(Then("wait 2.9")));
		Assert.Equal(1, output.ToString().Split("The ad was successfully shown.").Length - 1);
		Assert.DoesNotContain("The ad failed", output.ToString());
		Assert.StartsWith("[Game]", Last(Then("wait 0.2")));
	}

	[Fact]
	public void Removal_box_destroys_tiles_that_scrolled_past() {
		Assert.Contains("tiles=10 ", Last(Play("start_game;play_game;wait 2.1")));
		Assert.DoesNotContain(Engine.Objects(), g => g.GetComponent<Tile_script>() != null && g.transform.position.y > 10);
	}

	[Fact]
	public void Loads_reset_on_zero_score_or_force_reset() {
		Assert.Contains("score_txt=0 ", Last(Play("start_game;play_game;wait 3;hit coin;hit tree;shop_btn")));
		Assert.Contains("score_txt=2 ", Last(Play(Earn(2))));
		// With force_reset set, the next shop load zeroes the saved score.
		Program.saves.force_reset = true;
		Assert.Contains("score_txt=0 ", Last(Then("back_btn;start_game")));
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
	}
}
