/*
 * Stand-in for Unity's UI widgets (UnityEngine.UI), with only the members the scripts of src/ use.
 * Nothing is drawn: a Text keeps its string and colour, an Image its alpha, which CrossFadeAlpha
 * moves to the target over the given seconds of game time.
 */
using System;
using System.Collections;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Behaviour { }

	public class Slider : Behaviour { }

	public class Image : MonoBehaviour
	{
		public float alpha = 1;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => StartCoroutine(Fade(alpha, duration));

		IEnumerator Fade(float target, float duration)
		{
			float from = alpha;
			for (float t = 0; t < duration; )
			{
				yield return null;
				t += Time.deltaTime;
				alpha = from + (target - from) * Math.Min(1, t / duration);
			}
		}
	}
}
