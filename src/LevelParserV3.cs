using UnityEngine;

public class LevelParserV3 : MonoBehaviour
{
	public static LevelParserV3 LevelScript;

	// Half the screen's width in world units.
	public float shw;

	void Awake()
	{
		LevelScript = this;
		shw = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;
	}
}
