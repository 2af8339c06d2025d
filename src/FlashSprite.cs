/*
 * Behaviour with no members; here it marks the ship's image object.
 */
using UnityEngine;

public class FlashSprite : MonoBehaviour
{
}
