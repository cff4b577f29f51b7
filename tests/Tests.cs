/*
 * These tests drive Program.Main by feeding commands through a redirected Console.In and capturing
 * Console.Out. run returns every printed line, including event lines such as "play ...", "spawn
 * ..." and "anim ...". frames keeps only the per-frame status lines, which are the lines
 * containing ": ". Scripts and stubs keep their state in statics, so each test starts from a reset
 * state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Tests {
	/// <summary>
	/// This click takes the menu into the ring scene at the default 1280x800 size.
	/// </summary>
	const string play = "click 380 570\n";

	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor clears saved prefs, the quit
	/// flag and the shared waypoint index. Without it, these values would leak from one test into
	/// the next.
	/// </summary>
	public Tests () {
		PlayerPrefs.DeleteAll ();
		Application.quit = false;
		AIScript.index = 0;
	}

	static string[] run (string commands, params string[] args) {
		var o = new StringWriter ();
		Console.SetIn (new StringReader (commands));
		Console.SetOut (o);
		Program.Main (args);
		// The output ends with a newline, so Split leaves an empty last element, which [..^1]
		// drops.
		return o.ToString ().Split (o.NewLine)[..^1];
	}

	static string[] frames (string commands, params string[] args) => run (commands, args).Where (l => l.Contains (": ")).ToArray ();

	[Fact]
	public void MusicLoopsWhileOnAndButtonsClickOnlyWhileSoundIsOn () {
		// music off and on, sound off, music off, sound on
		Assert.Equal (new [] { "play bg_music (loop)", "play click_sound", "stop bg_music", "play click_sound", "play bg_music (loop)", "stop bg_music", "play click_sound" },
			run ("click 1200 540\nclick 1200 540\nclick 1200 640\nclick 1200 540\nclick 1200 640\n").Where (l => !l.Contains (": ")));
		PlayerPrefs.SetInt ("music", 1);
		Assert.DoesNotContain ("play bg_music (loop)", run (""));
	}

	[Fact]
	public void HelpAndQuitScreensOpenAndClose () {
		// Each frame shows what it drew before its input took effect.
		Assert.Equal ("title help_bg quit_bg quit_bg title title quit_bg quit_bg".Split (' '),
			frames ("click 1200 740\nclick 5 5\nesc\nclick 850 500\nclick 1200 740\nesc\nesc\nclick 450 500\n\n").Select (l => l.Split (' ')[1]));
	}

	[Fact]
	public void LayoutScalesSoPlayIsHitAtItsScaledPlace () {
		// At 1920x1080 the play click scales from 380,570 to 570,770: 380 * 1.5 = 570, and 570 *
		// 1.35 is about 770. The default coordinates therefore still hit the menu.
		Assert.Equal (new [] { "menu", "menu", "RingRunway" },
			frames ("click 240 430\nclick 570 770\n\n", "1920", "1080").Select (l => l.Split (':')[0]));
	}

	[Fact]
	public void PlayerRunsTheRingAndAHintPausesItUntilTappedOnce () {
		var s = frames (play + "\n\n\n\n\n\n\n\ntouch gladiator fsd\n\nclick 5 5\ntouch gladiator fsd\n");
		// Each frame moves 5 units. Frames 1 and 2 reach (0,0,10), so the index becomes 1. Frames
		// 3 and 4 reach (10,0,10), so the index becomes 2.
		Assert.Contains ("index 2 at (10, 0, 10)", s[4]);
		Assert.StartsWith ("RingRunway: index 0 at (0, 0, 0)", s[10]);
		Assert.EndsWith ("time 0: fsd_hint", s[10]);
		Assert.EndsWith ("time 1: ", s[12]);
	}

	[Fact]
	public void FootstepsPlayOnlyWhileRunningUnpausedWithSoundOn () {
		Assert.Equal (new [] { false, true, false, true },
			frames (play + "\nstate Jump\nstate Run Cat\ntouch gladiator fsd\n")[1..].Select (l => l.Contains ("muted True")));
		PlayerPrefs.SetInt ("sound", 1);
		Assert.Contains ("muted True", frames (play + "\n")[1]);
	}

	[Fact]
	public void StarSpinsAndOnlyGladiatorCollectsIt () {
		var o = run (play + "\n\ntouch rock star\ntouch gladiator star\n");
		Assert.Contains ("star (0, 12, 0)", o[4]);
		Assert.Equal ("spawn sparkle(Clone)", o[6]);
		Assert.DoesNotContain ("star", o[7]);
	}

	[Fact]
	public void TurnZonesTurnTheCameraAndAnObstacleSendsThePlayerBackToTheLastRegenPoint () {
		// Back at the regen point (5, 0, 10) heading for waypoint 1, then a frame's run on.
		var o = run (play + "\n\n\ntouch gladiator regen\ntouch gladiator bend\nleave gladiator bend\ntouch gladiator rock\n");
		// Entering the bend turns the camera by 180 and leaving it turns it back, so only one
		// status line shows 180.
		Assert.Single (o, l => l.Contains ("cam (0, 180, 0)"));
		Assert.Equal (new [] { "play murda", "anim dead True", "anim dead False" }, o[^4..^1]);
		Assert.Contains ("index 2 at (10, 0, 10) facing (0, 0, 0) cam (0, 0, 0)", o[^1]);
		PlayerPrefs.SetInt ("sound", 1);
		// Setting the "sound" pref before the run makes the obstacle hit play no sound.
		Assert.DoesNotContain ("play murda", run (play + "touch gladiator rock\n"));
	}
}
