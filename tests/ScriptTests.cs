/*
 * Runs the scripts through Example's commands and the engine's frames, one fact per behaviour,
 * then reads back the camera, the level and the loading screen. The constructor rebuilds the game
 * before each test, and Run feeds command lines in order. Input fed by a command lasts only until
 * the end of the next frame.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// One test for each thing the scripts do, through the example's objects, commands and the engine's frames.
public class ScriptTests {
	// Each test starts the game anew, as a new run of the program would: no objects, no loading screen.
	public ScriptTests () {
		Engine.Objects.Clear();
		// The private static field is cleared so a screen from an earlier test, whose object is
		// gone from the list, is not reused.
		typeof(LoadingEkrani).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Example.Start();
	}

	static CameraPhysics Orbit { get { return Example.Find<CameraPhysics>(); } }

	static void Run (params string[] lines) {
		foreach (string line in lines)
			Example.Do(line);
	}

	[Fact]
	public void ChaseCameraFollowsBehindTheCarAndTurnsWhenItReverses () {
		// Heading 90 turns forward (0,0,1) into (1,0,0), so the car faces +x. The engine never
		// moves the car by its velocity, so it stays at x 10, and the camera settles 6 behind it
		// on x and 2 up.
		Run("car 10 0 90 10", "frames 300");
		Assert.Equal(90, Orbit.transform.eulerAngles.y, 1);
		Vector3 position = Orbit.transform.position;
		Assert.Equal(4, position.x, 2);
		Assert.Equal(2, position.y, 2);
		Assert.Equal(0, position.z, 2);
		// A negative speed points the velocity backwards, and the camera's yaw swings to the other
		// side, 270.
		Run("car 10 0 90 -5", "frames 300");
		Assert.Equal(270, Orbit.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void OrbitTurnsWithTheMouseAndPitchStopsAt80 () {
		Orbit.Yukseklik = 20;
		// V switches to orbit mode on its own frame; then mouse X 1 turns the yaw to 5, and mouse
		// Y -100 drives the pitch past the limit, where it stops at 80.
		Run("key V", "frames 1", "mouse 1 -100", "frames 1");
		Assert.Equal(5, Orbit.transform.eulerAngles.y, 2);
		Assert.Equal(80, Orbit.transform.eulerAngles.x, 2);
		// A second V leaves orbit mode, and the pitch returns to the Yukseklik set above.
		Run("key V", "frames 1");
		Assert.Equal(20, Orbit.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void ScrollZoomsByAShareOfTheDistanceDownToTheMinimum () {
		Orbit.distance = 10;
		Run("scroll 0.1", "frames 1");
		// 0.1 of distance 10 takes 1 off, giving 9; a full scroll of 1 would reach 0, so the
		// distance stops at the minimum, 5.
		Assert.Equal(9, Orbit.distance, 4);
		Run("scroll 1", "frames 1");
		Assert.Equal(5, Orbit.distance);
	}

	[Fact]
	public void FieldOfViewWidensWithSpeedUpTo60 () {
		Run("car 0 0 0 10", "frames 1");
		Assert.Equal(52, Example.Find<Camera>().fieldOfView, 4);
		Run("car 0 0 0 100", "frames 1");
		Assert.Equal(60, Example.Find<Camera>().fieldOfView);
	}

	[Fact]
	public void CameraShakesAboveMph60AndSettlesBelow () {
		Run("car 0 0 0 30", "frames 1");
		Assert.InRange(Orbit.targetHeight, 1.58f, 1.62f);
		Assert.InRange(Orbit.targetRight, -0.02f, 0);
		Run("car 0 0 0 5", "frames 1");
		Assert.Equal(2, Orbit.targetHeight);
		Assert.Equal(0, Orbit.targetRight);
	}

	[Fact]
	public void DampeningRisesWithSpeed () {
		Run("car 0 0 0 5", "frames 1");
		Assert.Equal(2.5f, Orbit.rotationDampening);
		Run("car 0 0 0 15", "frames 1");
		Assert.Equal(3, Orbit.rotationDampening);
		Run("car 0 0 0 30", "frames 1");
		Assert.Equal(3.9f, Orbit.rotationDampening);
	}

	[Fact]
	public void LevelButtonUnpausesAndOnlyTheFirstClickLoads () {
		// The click restores timeScale and audio before any frame runs.
		Run("pause", "click LoadLevelGarage");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		// The second click comes before the first load activates and is ignored.
		Run("click LoadLevelMenu", "frames 60");
		Assert.Equal("Garage", Application.loadedLevelName);
		LoadedLevelJava buttons = Example.Find<LoadedLevelJava>();
		// Restart reloads Garage, and the buttons object is new, because loading drops every
		// object not kept.
		Run("click LoadLevelRestart", "frames 60");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.NotSame(buttons, Example.Find<LoadedLevelJava>());
	}

	[Fact]
	public void LoadingScreenFadesInThenLetsTheLevelActivateAndHides () {
		Run("click LoadLevelCity2Rainy", "frames 1");
		LoadingEkrani screen = Example.Find<LoadingEkrani>();
		// The stub's progress of 0.9 shows as %090.
		Assert.Equal("Loading %090", screen.yazi.text);
		float alpha = screen.panel.color.a;
		Run("frames 30");
		Assert.InRange(screen.yazi.color.a, alpha + 0.5f, 1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("frames 30");
		Assert.Equal("City 2 Rainy", Application.loadedLevelName);
		Assert.Equal("Loading %100", screen.yazi.text);
		Assert.False(screen.gameObject.activeSelf);
		Run("click LoadLevelArena", "frames 2");
		Assert.Equal("City 2 Rainy", Application.loadedLevelName);
		Assert.InRange(screen.panel.color.a, 0, 0.1f);
		Run("frames 60");
		Assert.Equal("Arena", Application.loadedLevelName);
		// The same screen survives two loads, which LoadLevel allows only for objects marked kept.
		Assert.Same(screen, Example.Find<LoadingEkrani>());
	}

	[Fact]
	public void ExitQuitsTheApplication () {
		Run("click Exit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void ClampAngleWrapsOnceThenClamps () {
		// 370 wraps once to 10, inside the range; 350 is not wrapped and clamps to the maximum 80.
		Assert.Equal(10, CameraPhysics.ClampAngle(370, -10, 80));
		Assert.Equal(80, CameraPhysics.ClampAngle(350, -10, 80));
	}

	[Fact]
	public void DampeningAtExactlyMph30KeepsTheStartValue () {
		Orbit.rotationDampening = 5;
		Run("car 0 0 0 11.538462", "frames 1");
		Assert.Equal(5, Orbit.rotationDampening);
	}
}
