/*
 * Timed flag: Activate raises IsActive for Duration seconds of summed deltaTime, then clears it;
 * calls while it is active are ignored.
 */
using UnityEngine;
using System.Collections;

public class ActiveSkill : MonoBehaviour
{
	public float Duration = 5f;

	public bool IsActive
	{
		get;
		private set;
	}

	public void Activate()
	{
		if (!IsActive)
		{
			CustomCoroutinePerformer.PerformCoroutine(this, Run());
		}
	}

	private IEnumerator Run()
	{
		IsActive = true;
		for (var time = 0f; time < Duration; time += Time.deltaTime)
		{
			yield return null;
		}
		IsActive = false;
	}
}
