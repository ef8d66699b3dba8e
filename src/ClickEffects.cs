/*
 * Runs a two-part click effect: Play shows both animations, anim's end hides and shrinks it, and
 * anim1's end hides the whole effect and sets isPlaying.
 */
using UnityEngine;

public class ClickEffects : MonoBehaviour
{

	public CommonAnimation anim;

	public CommonAnimation anim1;


	public bool isPlaying;

	public Vector2 vector;
	// Use this for initialization
	void Awake () {
		// Callbacks are hooked only when none was set beforehand, so preset handlers are kept.
		if(anim.sizeEndAction == null)
		{
			anim.sizeEndAction = AnimEnd;
		}
		if(anim1.sizeEndAction == null)
		{
			anim1.sizeEndAction = PlayEnd;
		}	
	}
	
	public void Play () {
		anim.gameObject.SetActive(true);
		gameObject.SetActive(true);
		isPlaying = false;
	}
	private void AnimEnd()
	{
		anim.gameObject.SetActive(false);
		anim.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
	}
	private void PlayEnd()
	{
		isPlaying = true;
		gameObject.SetActive(false);		
		anim1.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
	}
}
