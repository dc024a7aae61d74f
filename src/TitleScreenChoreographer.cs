/*
 * When a TweenAlpha finishes, re-enables it toward full alpha with GotoNextSlide as its completion
 * message, which then loads nextScene.
 */
using UnityEngine;

public class TitleScreenChoreographer : MonoBehaviour
{
	public string nextScene = string.Empty;
		
		
		private void TweenAlphaComplete( TweenAlpha ta )
		{
			ta.completionMessage = "GotoNextSlide";
			ta.targetAlpha = 1.0f;
			ta.enabled = true;
		}
		
		
		private void GotoNextSlide()
		{
			Application.LoadLevel(nextScene);
		}
    
}
