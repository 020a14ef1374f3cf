/*
 * Drives the game through Host.Play and Host.Run with scripted inputs, then checks the scene, the
 * GUI's drawn list, the crap bar and the quit flag. Each test starts with Play, which reloads a
 * scene and clears held keys, clicks, time and the quit flag. Some tests then change components or
 * Input.held directly and run more frames with Run. Run goes at 50 frames a second, so "1.9" is 95
 * frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests stay in this one class, which xunit runs in turn.
public class GameTests {

	static Rect Box(string text) {
		// Takes the first drawn box with that label; if there is none, Find gives the default
		// pair, whose Rect is all zeros.
		return GUI.drawn.Find(d => d.Key == "Box " + text).Value;
	}

	[Fact]
	public void TheMainMenuStartsAGameShowsAndClosesTheCreditsAndQuits() {
		// The click is used at the first frame's OnGUI, and one frame of 0.02 s is enough because
		// the requested scene loads at the end of that frame.
		Host.Play("MainMenu", "New Game", "0.02");
		Assert.Equal("Introduction1", Host.scene);

		Host.Play("MainMenu", "Credits", "1");
		Credits credits = Host.All<Credits>()[0];
		Assert.NotNull(credits.gameObject.GetComponent<Canvas>());
		Assert.True(credits.transform.position.y > 25);
		Assert.Empty(GUI.drawn);

		// Escape is held for 0.1 s, which is 5 frames, then let go, and 1 s more follows without
		// keys.
		Host.Play("MainMenu", "Credits", "1", "Escape", "0.1", "1");
		Assert.Empty(Host.All<Credits>());
		Assert.Equal(3, GUI.drawn.Count);
		Assert.False(Application.hasQuit);

		Host.Play("MainMenu", "Exit", "0.02");
		Assert.True(Application.hasQuit);
		// Holding Escape while the credits are closed quits the game.
		Host.Play("MainMenu", "Escape", "0.02");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void EachSceneLoadsTheNextAfterItsTime() {
		// 2.9 s is 145 frames, just short of the 3 s Duration; the 10 more frames from Run(0.2f)
		// cross it.
		Host.Play("Introduction1", "2.9");
		Assert.Equal("Introduction1", Host.scene);
		Host.Run(0.2f);
		Assert.Equal("Bathroom", Host.scene);
		Host.Play("Car", "20.1");
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void EachPlayerMovesOnItsOwnKeysAlongItsOwnAxes() {
		// All four keys are held together for 50 frames. players[0] is Personaje1, added first.
		// Each player moves 3 units from its start at x = ±2, one on the arrows and one on A, and
		// neither changes y.
		Host.Play("Bathroom", "RightArrow", "A", "UpArrow", "W", "1");
		List<Movement> players = Host.All<Movement>();
		Assert.Equal(1, players[0].transform.position.x, 2);
		Assert.Equal(-1, players[1].transform.position.x, 2);
		Assert.Equal(-3, players[0].transform.position.y, 2);
		Assert.Equal(-3, players[1].transform.position.y, 2);
	}

	[Fact]
	public void TheBathroomDropsElementsThatMoveTheCrapBar() {
		Host.Play("Bathroom", "1.5");
		Assert.Equal(2, Host.All<WaterElements>().Count);
		foreach (WaterElements element in Host.All<WaterElements>()) {
			Assert.InRange(element.transform.position.x, -4, 4);
			Assert.True(element.transform.position.y < 5);
		}
		// From these two checks, the bar's box is 0.8 times the value: 60 gives 48.
		Assert.Equal(60, Scores.barraMierda, 1);
		Assert.Equal(48, Box("Crap bar").width, 1);

		Bathroom bathroom = Host.All<Bathroom>()[0];
		Vector3 player = Host.All<Movement>()[0].transform.position;
		// The copy is placed on the player so that their colliders overlap on the next frame.
		Object.Instantiate(bathroom.mierda, player, Quaternion.identity);
		Host.Run(0.02f);
		Assert.Equal(160.8, Scores.barraMierda, 1);
		Object.Instantiate(bathroom.papel, player, Quaternion.identity);
		Host.Run(0.02f);
		Assert.Equal(61.6, Scores.barraMierda, 1);
		Assert.Equal(2, Host.All<WaterElements>().Count);

		Scores.barraMierda = 999;
		Host.Run(0.02f);
		Assert.Equal("Bathroom", Host.scene);
		Host.Run(0.02f);
		Assert.Equal("GameOver", Host.scene);
	}

	[Fact]
	public void DiscoZombiesComeInAndMeetBeersOrEndTheGame() {
		Host.Play("Disco", "0.02");
		Zombies first = Host.All<Zombies>()[0];
		Assert.Equal(8, first.transform.position.x);
		Assert.InRange(first.transform.position.y, -4, 4);
		Host.Run(1.5f);
		Assert.Equal(2, Host.All<Zombies>().Count);

		// A copy of the beer template is put on the zombie; after one frame both are gone.
		Object.Instantiate(Host.All<Movement>()[0].proyectil, first.transform.position, Quaternion.identity);
		Host.Run(0.02f);
		Assert.Single(Host.All<Zombies>());
		Assert.Empty(Host.All<BeerElement>());

		Host.Run(4.5f);
		Assert.Equal("GameOver", Host.scene);
	}

	[Fact]
	public void TheCarLightSwingsAndARoadLineComesAtEachTurn() {
		// 0.54 s is 27 frames.
		Host.Play("Car", "0.54");
		Light light = Host.All<Light>()[0];
		Assert.Equal(3, light.intensity, 1);
		Assert.Equal(3, Host.All<MovementAuto>().Count);
		Host.Run(0.5f);
		Assert.Equal(0, light.intensity, 1);
		Assert.Equal(4, Host.All<MovementAuto>().Count);
		foreach (MovementAuto line in Host.All<MovementAuto>())
			Assert.Equal(-3, line.transform.position.y);
		Assert.True(Host.All<MovementAuto>()[0].transform.position.x < 10);
	}

	[Fact]
	public void APlayerThrowsAtMostOnceASecondAndOnlyWithDisparo() {
		Host.Play("Disco", "Space", "1.9");
		Assert.Equal(2, Host.All<BeerElement>().Count);
		// With both players free to throw, 1.9 s of Space gives two beers, and the first is at
		// players[1]'s starting y of -1.
		Assert.Equal(-1, Host.All<BeerElement>()[0].transform.position.y);

		Host.Play("Disco");
		// Once players[1] cannot throw, no beer appears, so both beers above came from players[1],
		// about a second apart.
		Host.All<Movement>()[1].disparo = false;
		Input.held.Add(KeyCode.Space);
		Host.Run(1.9f);
		Assert.Empty(Host.All<BeerElement>());
	}

	[Fact]
	public void EscapeDoesNotQuitInTheHalfSecondAfterTheCreditsClose() {
		// The credits open at the first frame. Escape closes them within the next 0.4 s (20
		// frames), so 25 frames, 0.5 s, have run by the end.
		Host.Play("MainMenu", "Credits", "0.1", "Escape", "0.4");
		Assert.False(Application.hasQuit);
		Input.held.Add(KeyCode.Escape);
		Host.Run(0.2f);
		Assert.True(Application.hasQuit);
		// 0.6 to 0.65 s is about half a second after Escape first closed the credits, at around
		// 0.12 s.
		Assert.InRange(Host.time, 0.6, 0.65);
	}

	[Fact]
	public void MovementAutoTakesZeroAsOneMovesFourWaysAndSpins() {
		// GameOver serves as an almost empty scene. The movers are added straight to the scene
		// list, so they start at the origin.
		Host.Play("GameOver");
		MovementAuto[] movers = {
			new MovementAuto { movimiento = MovementAuto.Movimiento.Izquierda },
			new MovementAuto { movimiento = MovementAuto.Movimiento.Derecha, incrementarVelocidad = 2, rotacion = true },
			new MovementAuto { movimiento = MovementAuto.Movimiento.Arriba },
			new MovementAuto { movimiento = MovementAuto.Movimiento.Abajo }
		};
		foreach (MovementAuto mover in movers)
			GameObject.scene.Add(new GameObject(mover));
		Host.Run(1);
		// Going by these checks, the default speed is 3 units a second. incrementarVelocidad = 2
		// doubles it to 6, and the spinning mover turns -360 degrees in one second.
		Assert.Equal(-3, movers[0].transform.position.x, 2);
		Assert.Equal(0, movers[0].transform.angle);
		Assert.Equal(6, movers[1].transform.position.x, 2);
		Assert.Equal(-360, movers[1].transform.angle, 1);
		Assert.Equal(3, movers[2].transform.position.y, 2);
		Assert.Equal(-3, movers[3].transform.position.y, 2);
	}

	[Fact]
	public void TheDiscoLightNeverKeepsItsColour() {
		Host.Play("Disco");
		// At 0.02 s the light has to change colour at every frame.
		Host.All<DiscoLight>()[0].duration = 0.02f;
		Light light = Host.All<Light>()[0];
		for (int i = 0; i < 100; i++) {
			Color before = light.color;
			Host.Run(0.02f);
			Assert.True(light.color != before);
		}
	}

	[Fact]
	public void WhatLeavesTheScreenIsRemovedAndABeerIgnoresAllButZombies() {
		Host.Play("Disco", "Space", "0.1");
		BeerElement beer = Host.All<BeerElement>()[0];
		// x = -7 is where the Muertos wall stands and x = 10 is where the FueraPantalla wall
		// stands. Only the second one removes the beer.
		beer.transform.position = new Vector3(-7, 0, 0);
		Host.Run(0.02f);
		Assert.Single(Host.All<BeerElement>());
		beer.transform.position = new Vector3(10, 0, 0);
		Host.Run(0.02f);
		Assert.Empty(Host.All<BeerElement>());

		Host.Play("Bathroom", "0.02");
		// y = -6 is the Bathroom's FueraPantalla bar.
		Host.All<WaterElements>()[0].transform.position = new Vector3(0, -6, 0);
		Host.Run(0.02f);
		Assert.Empty(Host.All<WaterElements>());
		Assert.Equal(1.6, Scores.barraMierda, 2);
	}

	[Fact]
	public void TheTimeLeftBarShrinksWithTheTimeLeft() {
		Host.Play("Bathroom", "3");
		// The width is Screen.width times the share of the 30 s left: 800 × 27/30 = 720 at 3 s,
		// and 800 × 24/30 = 640 at 6 s.
		Assert.Equal(720, Box("Time left").width, 0);
		Host.Run(3);
		Assert.Equal(640, Box("Time left").width, 0);
	}
}
