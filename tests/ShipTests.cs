/*
 * Checks the ship through the stub engine's frames: Load resets the static input and time scale
 * that earlier tests leave set, and Touch holds the finger at a screen point for one frame. The
 * cases expect bombs to follow the upgrade level, a drag to move the ship by the finger's travel
 * and stretch its image, a zero time scale to freeze it, a new touch not to jump, the field's
 * edges to stop it, and the skill to end after its duration.
 */
using UnityEngine;
using Xunit;

public class ShipTests
{
	private static PlayerShip Load(int bombsLevel)
	{
		Input.mousePosition = new Vector3();
		Input.touching = false;
		Time.timeScale = 1f;
		return Scene.Load(bombsLevel);
	}

	private static void Touch(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0f);
		Input.touching = true;
		GameObject.Frame();
	}

	[Fact]
	public void StartTakesBombsForUpgradeLevel()
	{
		var ship = Load(3);
		Assert.Same(ship, Game.Player.Ship);
		Assert.Equal((2, 6), (ship.BombCount, ship.MaxBombs));
		ship = Load(0);
		Assert.Equal((1, 1), (ship.BombCount, ship.MaxBombs));
	}

	[Fact]
	public void DragMovesAndStretchesUnlessPaused()
	{
		var ship = Load(0);
		Touch(320, 480);
		Touch(332, 480);
		Assert.Equal(12f, ship.transform.position.x);
		Assert.Equal(0.5f + 3f / 70f, ship.Image.transform.localScale.x, 5);
		Time.timeScale = 0f;
		Touch(400, 480);
		Assert.Equal(12f, ship.transform.position.x);
	}

	[Fact]
	public void NewTouchDoesNotJumpAndFieldStopsDrag()
	{
		var ship = Load(0);
		Touch(100, 100);
		Assert.Equal(new Vector3(), ship.transform.position);
		Touch(5000, 5000);
		// With this stub's 640-pixel screen shw is 320, so the expected x is 320 * 1.05 - 55 =
		// 281.
		Assert.Equal(new Vector3(LevelParserV3.LevelScript.shw * 1.05f - 55f, 241.49998f, 0f), ship.transform.position);
		Touch(-5000, -5000);
		Assert.Equal(-241.49998f, ship.transform.position.y);
	}

	[Fact]
	public void SkillLastsDuration()
	{
		var ship = Load(0);
		ship.UseSkill();
		Assert.True(ship.ActiveSkill.IsActive);
		// Duration * 60 frames, 300 for 5 seconds at 1/60 second each.
		for (var frame = 0; frame < ship.ActiveSkill.Duration * 60; frame++)
		{
			GameObject.Frame();
		}
		Assert.False(ship.ActiveSkill.IsActive);
	}
}
