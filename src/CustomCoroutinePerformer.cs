/*
 * Starts a coroutine on the given behaviour, which then runs it.
 */
using UnityEngine;
using System.Collections;

public static class CustomCoroutinePerformer
{
	public static void PerformCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		owner.StartCoroutine(routine);
	}
}
