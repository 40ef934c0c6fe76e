using System;
using UnityEngine;

/// <summary>
/// Asks the player to rate the game, with a Sure and a Later button drawn in the caller's OnGUI.
/// </summary>
public class RateUsDialog : Dialog {

	public event Action RateUs_Button_Sure_OnClick;
	public event Action RateUs_Button_Later_OnClick;

	public void OnGUI()
	{
		if(GUI.Button(new Rect(Utils.getX(250f), Utils.getY(280f), Utils.getX(120f), Utils.getY(60f)), "Sure") && RateUs_Button_Sure_OnClick != null)
			RateUs_Button_Sure_OnClick();
		if(GUI.Button(new Rect(Utils.getX(430f), Utils.getY(280f), Utils.getX(120f), Utils.getY(60f)), "Later") && RateUs_Button_Later_OnClick != null)
			RateUs_Button_Later_OnClick();
	}
}
