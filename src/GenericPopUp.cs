/*
 * Shows a message popup filled in by setPopUp, plays its sounds only when the "Sounds" preference
 * is "True", and destroys itself when its button is pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class GenericPopUp : MonoBehaviour {
	public Text title;
	public Text msg;
	public Text buttonText;
	public string action;
	public AudioClip clicked;
	public AudioClip popupSound;
	void Start(){
		Sound(popupSound);
	}

	void Sound(AudioClip aud)
	{
		if(PlayerPrefs.GetString("Sounds").Equals("True"))
			GetComponent<AudioSource>().PlayOneShot(aud);
	}

	public void setPopUp(string label,string des,string btnText,string act)
	{
		action =act;
		title.text=label;
		msg.text=des;
		buttonText.text=btnText;
	}
	public void PopUpAction(){
		Sound(clicked);
		if(action.Equals("ok"))
		{
		}
		else
		if (action.Equals ("PolicyYes")) {
			// Consent is stored as a float flag of 1 under "PolicyAgreed".
			PlayerPrefs.SetFloat("PolicyAgreed",1);
		}
		closePopUp ();
	}
	public void closePopUp(){
		Destroy (this.gameObject);
	}
}
