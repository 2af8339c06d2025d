/*
 * Moves the ship by mouse drags: while the left button is held, each frame shifts it by the
 * world-space change in mouse position since the last frame, then clamps it inside the play field.
 * Update folds each frame's displacement into a smoothed average that the Animate coroutine,
 * started in Awake, reads every frame to squash and stretch the sprite. Awake also registers the
 * ship as Game.Player.Ship and sets its starting bombs from the current upgrade level.
 */
using UnityEngine;
using System.Collections;

public class PlayerShip : MonoBehaviour
{
    private const float AccumulationFrames = 3f;
    private const float AccumulatedDeltaEpsilon = 0.3f;

    [SerializeField]
    public FlashSprite Image;

    private float _accumulatedDeltaX;
    private float _accumulatedDeltaY;

    private Vector3 _previousMousePosition;

    public ActiveSkill ActiveSkill;

    private int ScaleSize = 70;

    public int BombCount
    {
        get;
        set;
    }

    public int MaxBombs
    {
        get
        { 
            // Level 0 allows 1 bomb, otherwise twice the level; level 3 gives 6.
            return Game.Upgrade.CurrentShip.BombsLevel == 0 ? 1 : Game.Upgrade.CurrentShip.BombsLevel * 2; 
        }
    }

    public bool IsShooting
    {
        get;
        set;
    }

    void Awake()
    {
        Game.Player.Ship = this;
        ActiveSkill = GetComponent<ActiveSkill>();
		// Integer division, so level 3 starts with 3 / 2 + 1 = 2 bombs.
		BombCount = Game.Upgrade.CurrentShip.BombsLevel / 2 + 1;
        _previousMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        CustomCoroutinePerformer.PerformCoroutine(this, Animate());
    }

    private IEnumerator Animate()
    {
        if (Image != null)
        {
            while (true)
            {
                var scaleX = Mathf.Abs(_accumulatedDeltaX / ScaleSize);
                var scaleY = Mathf.Abs(_accumulatedDeltaY / ScaleSize);
                scaleX = Mathf.Clamp(scaleX, 0f, 0.25f);
                scaleY = Mathf.Clamp(scaleY, 0f, 0.25f);
		        // Stretches one axis while shrinking the other from a base of 0.5; scaleX 0.25 and
		        // scaleY 0 give 0.75 by 0.25.
		        Image.transform.localScale = new Vector3(0.5f + scaleX - scaleY, 0.5f - scaleX + scaleY, 1f);
				yield return null;
            }
        }
    }

    void Update()
    {
        var expectedPosition = MoveWithMouse();
        // Running average weighting the old value 3 to 1 against the new displacement; from 0, a
        // move of 8 gives 2.
        _accumulatedDeltaX = (_accumulatedDeltaX * AccumulationFrames + (expectedPosition.x - transform.position.x)) / (AccumulationFrames + 1f);
        _accumulatedDeltaY = (_accumulatedDeltaY * AccumulationFrames + (expectedPosition.y - transform.position.y)) / (AccumulationFrames + 1f);

        transform.position = expectedPosition;
        KeepOnField();
    }

    private void KeepOnField()
    {
        var position = transform.position;
        var fieldHalfSize = GetFieldHalfSize();
        if (position.x > fieldHalfSize.x)
            position.x = fieldHalfSize.x;
        if (position.x < -fieldHalfSize.x)
            position.x = -fieldHalfSize.x;
        if (position.y > fieldHalfSize.y)
            position.y = fieldHalfSize.y;
        if (position.y < -fieldHalfSize.y)
            position.y = -fieldHalfSize.y;
        transform.position = position;
    }

    private Vector2 GetFieldHalfSize()
    {
        // Only the horizontal half-width depends on the level script.
        return new Vector2(LevelParserV3.LevelScript.shw * 1.05f - 55f, 241.49998f);
    }

    private Vector3 MoveWithMouse()
    {
        // While paused the position stays unchanged, so Update's averaged deltas decay towards
        // zero.
        if (Time.timeScale == 0)
        {
            return transform.position;    
        }
        var mousePosition = Input.mousePosition;
        var worldMousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        // Resetting on press makes a new drag's first frame give zero delta instead of a jump from
        // where the last drag ended.
        if(Input.GetMouseButtonDown(0))
        {
            _previousMousePosition = worldMousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            var mouseDelta = worldMousePosition - _previousMousePosition;
            mouseDelta.z = 0f;
            _previousMousePosition = worldMousePosition;
            if (Time.timeScale > 0)
            {
	            return transform.position + mouseDelta;
            }
        }

        return transform.position;
    }

    public void UseSkill()
    {
        var skill = GetComponent<ActiveSkill>();
        if (skill != null)
        {
            skill.Activate();
        }
    }
}
