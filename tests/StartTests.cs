/*
 * Drives startup, the main menu, the in-game menu buttons and screen letterboxing through Play and
 * Engine. It checks the printed output, level names, the single persistent Controller and the quit
 * flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Starting, the menu, leaving and the screen.
public class StartTests
{
	[Fact]
	public void LoaderOpensInstructionsOnceTheDataPathIsInAnObb ()
	{
		Play.Setup ();
		Play.Do ("wait 0.1");
		Assert.Equal (new[] { "loaded Loader", "loaded Instructions" }, Play.Output);

		Play.Setup ();
		// With the data path set to an .apk file, the loader is still on its own level after 1 s.
		Application.dataPath = "/data/app/game/base.apk";
		Play.Do ("wait 1");
		Assert.Equal ("Loader", Application.loadedLevelName);
	}

	[Fact]
	public void MenuPlaysMusicKeepsOneControllerAndItsButtonsLeadOn ()
	{
		Play.Setup ();
		Play.Do ("wait 0.02", "click ReturnToMenuButton");
		// SoundOff is set before the menu has run a frame, so the music never starts.
		Play.Get<ForeverScr> ("Controller").SoundOff = true;
		Play.Do ("wait 0.02");
		Assert.False (Play.Get<ForeverScr> ("Controller").MenuMusic.isPlaying);

		Play.Setup ();
		Play.Do ("wait 0.02", "click ReturnToMenuButton", "wait 0.02");
		ForeverScr controller = Play.Get<ForeverScr> ("Controller");
		Assert.True (controller.MenuMusic.isPlaying);
		Play.Do ("click StartButton", "wait 1");
		Assert.Equal ("Starting", Application.loadedLevelName);
		// A volume between 0.5 and 0.995 shows the menu music fading during the start.
		Assert.InRange (controller.MenuMusic.volume, 0.5f, 0.995f);
		Application.LoadLevel ("Instructions");
		Play.Do ("wait 0.02", "click ReturnToMenuButton");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// Returning to the menu keeps a single Controller, the same instance, with its volume back
		// at 1.
		Assert.Single (Engine.objects, o => o.name == "Controller");
		Assert.Same (controller, Play.Get<ForeverScr> ("Controller"));
		Assert.Equal (1, controller.MenuMusic.volume);
		Play.Do ("click QuitButton");
		Assert.True (Engine.quit);
		Assert.Equal ("quit", Play.Output.Last ());
	}

	[Fact]
	public void HubButtonReturnsInGameMenuDropsTheRunAndEscapeQuits ()
	{
		Play.Enter ("Snow", "Barmark", "Skog");
		Play.Do ("click HubButton", "wait 0.02");
		Assert.Equal ("Hub", Application.loadedLevelName);
		Play.Get<ForeverScr> ("Controller").EnterGame = false;
		Play.Do ("click MenuButton", "wait 0.02");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// The menu button drops the run's state object and sets EnterGame back to true.
		Assert.Null (GameObject.Find ("GameStateManager"));
		Assert.True (Play.Get<ForeverScr> ("Controller").EnterGame);

		Play.Enter ("Snow", "Barmark", "Skog");
		Play.Do ("key Escape");
		Assert.True (Engine.quit);
	}

	[Theory]
	[InlineData (1024, 768, 0, 0.125f, 1, 0.75f)]
	[InlineData (2560, 1080, 0.125f, 0, 0.75f, 1)]
	public void ScreenIsBoxedTo16By9OverABlackCamera (int width, int height, float x, float y, float w, float h)
	{
		Engine.Reset ();
		Screen.width = width;
		Screen.height = height;
		Camera camera = new GameObject ("Main Camera", typeof (Camera), typeof (ScreenSizeScr)).GetComponent<Camera> ();
		Engine.Frame ();
		// At 1024x768, a full-width 16:9 view is 576 high, which is 0.75 of the height with 0.125
		// bars; at 2560x1080 it is 1920 wide, which is 0.75 of the width with 0.125 bars.
		Assert.Equal (new[] { x, y, w, h }, new[] { camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height }.Select (v => (float)System.Math.Round (v, 4)));
		Camera background = GameObject.Find ("BackgroundCam").GetComponent<Camera> ();
		// The background camera draws first, renders no layers and clears to black, so the bars
		// show black.
		Assert.Equal (int.MinValue, background.depth);
		Assert.Equal (CameraClearFlags.SolidColor, background.clearFlags);
		Assert.Equal (Color.black, background.backgroundColor);
		Assert.Equal (0, background.cullingMask);
	}
}
