/*
 * Runs the game from the console: it loads the scene at the bombs level given as the first
 * argument (0 by default), then treats each input line as one frame, where "skill" uses the skill,
 * an empty line lifts the finger and "x y" touches that screen point, and prints the ship's
 * position, image scale and skill state after the frame.
 */
using UnityEngine;
using System.Globalization;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var ship = Scene.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
Console.WriteLine($"bombs {ship.BombCount} of {ship.MaxBombs}");
string line;
while ((line = Console.ReadLine()) != null)
{
	if (line == "skill")
	{
		ship.UseSkill();
	}
	else if (line == "")
	{
		Input.touching = false;
	}
	else
	{
		var xy = line.Split(' ');
		Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0f);
		Input.touching = true;
	}
	GameObject.Frame();
	var position = ship.transform.position;
	var scale = ship.Image.transform.localScale;
	Console.WriteLine($"ship {position.x:0.##} {position.y:0.##} scale {scale.x:0.##} {scale.y:0.##} skill {(ship.ActiveSkill.IsActive ? "on" : "off")}");
}

// Does the engine's part: makes the scene's objects, sets their fields and wakes them in the first frame.
public static class Scene
{
	public static PlayerShip Load(int bombsLevel)
	{
		Game.Upgrade.CurrentShip.BombsLevel = bombsLevel;
		Camera.main = new GameObject().AddComponent<Camera>();
		new GameObject().AddComponent<LevelParserV3>();
		var shipObject = new GameObject();
		shipObject.AddComponent<ActiveSkill>();
		var ship = shipObject.AddComponent<PlayerShip>();
		ship.Image = new GameObject().AddComponent<FlashSprite>();
		// The first frame wakes the behaviours added above, after Camera.main is set for
		// LevelParserV3's Awake to read.
		GameObject.Frame();
		return ship;
	}
}
