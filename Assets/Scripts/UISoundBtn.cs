/*
 * Hands afxFilename to SoundManager.instance.playParralaxEffect each time the Button on this
 * GameObject is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UISoundBtn : MonoBehaviour {

	Button myButton;
	public string afxFilename = "fx_button";

	// Use this for initialization
	void Start () {
		myButton = GetComponent<Button>();
		// Without a Button, no listener is added, but play can still be called directly.
		if (myButton)
		{
			myButton.onClick.AddListener(play);
		}
	}
	
	public void play()
	{
		SoundManager.instance.playParralaxEffect(afxFilename);
	}
}
