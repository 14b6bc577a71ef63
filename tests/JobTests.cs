/*
 * Drives the whole game through Program.Run with scripted input lines and checks what it printed:
 * scene changes, show lines, ads, opened URLs and refusals. Each test builds its input from the
 * shared scripts below, which chain a player's steps from one scene into the next, and reads the
 * output as an array of lines. Shown picks out the show lines of one object. Run starts again at
 * the splash and Load clears the engine's objects, so each Play call begins a fresh game, but the
 * engine, console and input are still static and shared.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine is one global scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// Each script ends just after a scene change or a finished step: ToKitchen leaves the player
	/// in the kitchen, Pouring completes all four pours, and the longer ones chain these, so
	/// ToDecoration replays every step from the splash to the decoration scene.
	/// </summary>
	const string ToKitchen = "wait 4\npress Play loadscene\nwait 4\n";
	const string Pouring = "wait 1.5\ndrag spoon 0.5 0.5\nwait 6\ndrag milk 0 1\nwait 7.5\ndrag water 0 1\nwait 7.5\ndrag juice 0 1\nwait 7\n";
	const string ToMould = ToKitchen + Pouring + "press of onbutton\nwait 11\npress Next nextbutton\nwait 4\n";
	const string Candy = "press b_fruit fruitbutton\npress f_3 s_mixture 3\npress b_stick stickbutton\npress s_2 selectstick 2\npress b_candy candybutton\npress c_4 selectcandy 4\n";
	const string ToDecoration = ToMould + Candy + "press button pushbutton\nwait 7.5\npress next nextbutton\nwait 4\n";
	const string Pickers = "press letter s_ab 5\npress shape s_fe 3\npress colour s_color 2\nwait 1.5\n";

	// Drives the game as a player would and gives what it printed, a line each.
	static string[] Play(string commands)
	{
		// Output is captured for this run only, and the real console is put back in finally even
		// when a command throws; the split drops empty lines.
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			Program.Run(new StringReader(commands));
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}
	// The nth line that show printed for that object.
	static string Shown(string[] lines, string name, int nth = 0)
	{
		// Matching on the name plus " at " keeps milk from matching an object whose name only
		// starts with milk; nth counts from 0, and a missing line throws.
		return lines.Where(line => line.StartsWith(name + " at ")).ElementAt(nth);
	}

	[Fact]
	public void SplashFillsTheBarThenOpensTheMainPage()
	{
		// wait 3 is 180 frames into the splash, when the bar shows 0.9; lines[0] comes from the
		// first Load, before any command is read.
		string[] lines = Play("wait 3\nshow bar\nwait 0.5\n");
		Assert.Equal("scene splash", lines[0]);
		Assert.EndsWith("fill 0.9", lines[1]);
		Assert.Equal("scene mainpage", lines[2]);
	}

	[Fact]
	public void PlayStartsTheMusicAndOpensTheKitchenOnceTheBarIsFull()
	{
		string[] lines = Play("wait 5\nshow bgsound\nshow Play\npress Play loadscene\nwait 1\nshow loading\nwait 3\n");
		Assert.Contains("audio playing", Shown(lines, "bgsound"));
		Assert.StartsWith("Play at 0.04,0.29", Shown(lines, "Play"));
		Assert.Equal(new[] { "ad: interstitial", "loading at 0,0 scale 1,1,1 active, loading", "scene kitchenScene" }, lines.Skip(4).Take(3));
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheStorePages()
	{
		string[] lines = Play("wait 4\npress Rate rateus\npress More moregames\n");
		Assert.Equal("open URL https://play.google.com/store/apps/details?id=com.example.gummycandymakerandcooking", lines[2]);
		Assert.Equal("open URL https://play.google.com/store/apps/developer?id=Example+Studio", lines[3]);
	}

	[Fact]
	public void TheExitPanelLocksTheMenuUntilItsButtonsRateQuitCloseOrOpenMoreGames()
	{
		string[] lines = Play("wait 4\nkey escape\nshow exit\npress Play loadscene\npress Rate rateus\npress exit exit_btns 7\npress exit exit_btns 1\npress exit exit_btns 4\npress exit exit_btns 3\nshow exit\npress Play loadscene\nwait 1\n");
		// Skips the two scene lines. The first show of exit lists no button and the second does,
		// because the host's press check made it through GetComponent; between them the panel has
		// moved to 8,0.
		Assert.Equal(new[] {
			"exit at 0,0 scale 1,1,1 active",
			"Play is disabled",
			"Rate is disabled",
			"rate",
			"open URL https://play.google.com/store/apps/details?id=com.garbenor.gummycandymakerandcooking",
			"more",
			"open URL https://play.google.com/store/apps/developer?id=Zendalix+Games",
			"nthng",
			"exit at 8,0 scale 1,1,1 active, button on",
			"ad: interstitial" }, lines.Skip(2));
		// Quit stops Run, so the show after it is never read and quit is the last line.
		Assert.Equal(new[] { "no", "quit" }, Play("wait 4\nkey escape\npress exit exit_btns 2\nshow exit\n").Skip(2));
	}

	[Fact]
	public void TheKitchenPoursSugarMilkWaterAndJuiceInTurnThenLightsTheBurner()
	{
		string[] lines = Play(ToKitchen + "wait 1.5\ndrag spoon 0.5 0.5\nshow spoon\nwait 6\nshow s_layer\nshow milk\ndrag milk 0 1\nshow panlid\nwait 7.5\nshow milk\nshow water\ndrag water 0 1\nwait 7.5\nshow juice\ndrag juice 0 1\nwait 7\nshow burner\nshow of\n");
		Assert.Equal("spoon at -1.69,1.11 scale 1,1,1 active, collider on", Shown(lines, "spoon"));
		Assert.Contains("play", lines);
		Assert.EndsWith("alpha 0", Shown(lines, "s_layer"));
		Assert.Equal("milk at -2.54,0.85 scale 1,1,1 active, collider on, Drag", Shown(lines, "milk"));
		Assert.EndsWith("iTween", Shown(lines, "panlid"));
		// Index 1 is the second show of milk, taken 7.5 s after its pour began.
		Assert.StartsWith("milk at -8,", Shown(lines, "milk", 1));
		Assert.EndsWith("collider on, Drag", Shown(lines, "water"));
		Assert.EndsWith("collider on, Drag", Shown(lines, "juice"));
		Assert.Contains("sprite burn", Shown(lines, "burner"));
		Assert.Contains("button on", Shown(lines, "of"));
		// Cursor.visible is static, so it is read here after the run has ended.
		Assert.True(UnityEngine.Cursor.visible);
	}

	[Fact]
	public void AContainerWhoseTurnHasNotComeOrDroppedAwayFromItsTargetStaysPut()
	{
		string[] lines = Play(ToKitchen + "drag milk 0 1\nwait 1.5\ndrag spoon 5 5\nshow spoon\nshow panlid\n");
		// Milk's turn comes after the spoon's, so the host refuses that drag at once; the spoon
		// dropped at 5,5 is back at the origin.
		Assert.Contains("milk can't be grabbed: its collider is off", lines);
		Assert.Equal("spoon at 0,0 scale 1,1,1 active, collider on, Drag", Shown(lines, "spoon"));
		Assert.EndsWith("iTween", Shown(lines, "panlid"));
	}

	[Fact]
	public void TheBurnerCountsDownTenSecondsThenNextOpensTheMould()
	{
		string[] lines = Play(ToKitchen + Pouring + "press of onbutton\nshow of\nwait 5\nshow timer\nwait 6\nshow burner\nshow of\nshow Next\npress Next nextbutton\nwait 4\n");
		Assert.Contains("button off, sprite On", Shown(lines, "of"));
		// The pattern accepts either 04 or 05 five seconds into the count.
		Assert.Matches("text \"00 : 0[45]\"$", Shown(lines, "timer"));
		// The trailing space makes the name exact: "sprite 1 alpha" matches, while a name such as
		// 10 would not.
		Assert.Contains("sprite 1 ", Shown(lines, "burner"));
		Assert.Contains("sprite off", Shown(lines, "of", 1));
		Assert.StartsWith("Next at 2.21,-2.58", Shown(lines, "Next"));
		Assert.Equal("scene mouldscene", lines.Last());
		// Escape in the kitchen goes back to the main page; the mould and decoration tests check
		// their own way back in the same manner.
		Assert.Equal("scene mainpage", Play(ToKitchen + "key escape\n").Last());
	}

	[Fact]
	public void TheCandyIsBuiltFruitThenStickThenMouldEachEnablingOnlyTheNextButton()
	{
		string[] lines = Play(ToMould + "press b_stick stickbutton\npress b_fruit fruitbutton\npress f_3 s_mixture 3\npress b_candy candybutton\npress b_stick stickbutton\npress s_2 selectstick 2\npress button pushbutton\npress b_candy candybutton\npress c_4 selectcandy 4\nshow fruit\nshow stick\nshow candy\nshow fillcandy\nshow b_fruit\nshow b_stick\nshow b_candy\nshow button\n");
		// Pressing a step before its turn only prints a refusal, and these three are the only
		// refusals the run gives.
		Assert.Equal(new[] { "b_stick is disabled", "b_candy is disabled", "button is disabled" }, lines.Where(line => line.EndsWith("disabled")));
		Assert.Contains("sprite m_3", Shown(lines, "fruit"));
		Assert.Contains("sprite s2", Shown(lines, "stick"));
		// The space after c4_ keeps the name exact, since Describe follows it with alpha.
		Assert.Contains("sprite c4_ ", Shown(lines, "candy"));
		Assert.Contains("sprite c4_3", Shown(lines, "fillcandy"));
		Assert.Contains("button off", Shown(lines, "b_fruit"));
		Assert.Contains("button off", Shown(lines, "b_stick"));
		Assert.Contains("button off", Shown(lines, "b_candy"));
		Assert.Contains("button on", Shown(lines, "button"));
	}

	[Fact]
	public void TheMachineFillsTheMouldThenNextOpensTheDecoration()
	{
		string[] lines = Play(ToMould + Candy + "press button pushbutton\nshow layers\npress button pushbutton\nwait 7.5\nshow layers\nshow particle\nshow next\npress next nextbutton\nwait 4\n");
		Assert.Contains("renderer on, sprite l_3", Shown(lines, "layers"));
		Assert.Contains("renderer off", Shown(lines, "layers", 1));
		// The second push comes while the machine is running and is refused.
		Assert.Contains("button is disabled", lines);
		Assert.Contains("particles playing", Shown(lines, "particle"));
		Assert.StartsWith("next at 1.87,-2.79", Shown(lines, "next"));
		Assert.Equal(new[] { "ad: interstitial", "scene decoration" }, lines.TakeLast(2));
		Assert.Equal("scene kitchenScene", Play(ToMould + "key escape\n").Last());
	}

	[Fact]
	public void TheDecorationShowsTheCandyMadeInTheMouldWithItsPiecesHidden()
	{
		string[] lines = Play(ToDecoration + "wait 1\nshow fillcandy\nshow stick\nshow a5\nshow fe_12\nshow co_1\nshow e_grid\n");
		Assert.Contains("sprite c4_3", Shown(lines, "fillcandy"));
		Assert.Contains("sprite s2", Shown(lines, "stick"));
		Assert.EndsWith("renderer off", Shown(lines, "a5"));
		Assert.EndsWith("renderer off", Shown(lines, "fe_12"));
		Assert.EndsWith("renderer off", Shown(lines, "co_1"));
		// e_grid lists no components at all, only its zero scale.
		Assert.Equal("e_grid at 0,0 scale 0,0,0 active", Shown(lines, "e_grid"));
	}

	[Fact]
	public void EachPickerOpensItsGridAndPlacesADraggablePieceThenNextComesIn()
	{
		string[] lines = Play(ToDecoration + "press shape febutton\nwait 1\nshow e_grid\nshow ab_grid\nshow colorgrid\n" + Pickers + "show a5\nshow fe_3\nshow co_2\nshow next\n");
		Assert.StartsWith("e_grid at 0,0 scale 1,1,1", Shown(lines, "e_grid"));
		// Opening the shape grid leaves the other two grids at zero scale on x and y.
		Assert.StartsWith("ab_grid at 0,0 scale 0,0,", Shown(lines, "ab_grid"));
		Assert.StartsWith("colorgrid at 0,0 scale 0,0,", Shown(lines, "colorgrid"));
		Assert.EndsWith("renderer on, sprite a_5 alpha 1, Drag1", Shown(lines, "a5"));
		Assert.EndsWith("renderer on, sprite f3 alpha 1, Drag1", Shown(lines, "fe_3"));
		Assert.EndsWith("renderer on, sprite cg2 alpha 1, Drag1", Shown(lines, "co_2"));
		Assert.StartsWith("next at 2.39,-2.23", Shown(lines, "next"));
	}

	[Fact]
	public void APlacedPieceStaysWhereItIsDroppedInsideThePlayAreaForItsTag()
	{
		// a5 and fe_3 are dropped outside the area allowed for their tag and end up elsewhere,
		// while co_2 is dropped at 1,1, inside its area, and stays there.
		string[] lines = Play(ToDecoration + Pickers + "drag a5 5 5\ndrag fe_3 -5 -5\ndrag co_2 1 1\nshow a5\nshow fe_3\nshow co_2\n");
		Assert.StartsWith("a5 at 2.02,3.85 ", Shown(lines, "a5"));
		Assert.StartsWith("fe_3 at -0.08,-2.72 ", Shown(lines, "fe_3"));
		Assert.StartsWith("co_2 at 1,1 ", Shown(lines, "co_2"));
	}

	[Fact]
	public void AfterNextFourBitesInsideTheCandyBringHomeWhichOpensTheMainPage()
	{
		string[] lines = Play(ToDecoration + Pickers + "tap 1 1\npress next nextbutton\ndrag a5 0 0\ntap 1 1\ntap 5 5\ntap 1.5 2\ntap 0 0\nshow home\ntap 2 3\nwait 1.5\nshow home\nshow DepthMask(Clone)\npress home homebutton\nwait 1\n");
		// After next, the pieces' colliders are off, so a5 can no longer be dragged.
		Assert.Contains("a5 can't be grabbed: its collider is off", lines);
		// Of the six taps, the one at 5,5 and one of the two at 1,1 make no bite, which leaves
		// four.
		Assert.Equal(4, lines.Count(line => line == "mask"));
		// Three bites in: home is not there yet.
		Assert.StartsWith("home at -2.17,2.79", lines.Single(line => line.StartsWith("home at ")));
		// Each bite leaves a DepthMask clone where it was tapped; cutting each line at " scale"
		// compares positions only.
		Assert.Equal(new[] { "DepthMask(Clone) at 1,1", "DepthMask(Clone) at 1.5,2", "DepthMask(Clone) at 0,0", "DepthMask(Clone) at 2,3" }, lines.Where(line => line.StartsWith("DepthMask")).Select(line => line.Substring(0, line.IndexOf(" scale"))));
		// Pressing home shows the video ad and then opens the main page.
		Assert.Equal(new[] { "ad: video", "scene mainpage" }, lines.TakeLast(2));
		// Escape in the decoration goes back to the mould.
		Assert.Equal("scene mouldscene", Play(ToDecoration + "key escape\n").Last());
	}
}
