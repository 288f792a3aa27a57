/*
 * Runs an action after a delay through a coroutine on this object, so the action is skipped if the
 * object is deactivated or destroyed first.
 */
using System;
using System.Collections;
using UnityEngine;

namespace MyCustom
{
	public class CustomMonoBehaviour : MonoBehaviour
	{
		public void CustomInvoke(Action action, float delay)
		{
			StartCoroutine(InvokeLater(action, delay));
		}

		private IEnumerator InvokeLater(Action action, float delay)
		{
			yield return new WaitForSeconds(delay);
			action();
		}
	}
}
