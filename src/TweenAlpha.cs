using UnityEngine;
using System;

/// <summary>
/// Fades the alpha of the SpriteRenderer on this object toward targetAlpha while enabled, then
/// disables itself and sends completionMessage upward with itself as the value.
/// </summary>
public class TweenAlpha : MonoBehaviour {

	public float targetAlpha;
	public string completionMessage = "TweenAlphaComplete";
	public float duration = 1.0f;

	// Update is called once per frame
	void Update () {
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		Color color = spriteRenderer.color;
		float step = Time.deltaTime / duration;
		if(color.a < targetAlpha){
			color.a = Math.Min(color.a + step, targetAlpha);
		}else{
			color.a = Math.Max(color.a - step, targetAlpha);
		}
		spriteRenderer.color = color;

		if(color.a == targetAlpha){
			enabled = false;
			SendMessageUpwards(completionMessage, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
