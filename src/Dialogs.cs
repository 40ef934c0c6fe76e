/*
 * Keeps a shown flag that Show and Hide set, which the dialog classes below inherit.
 * GameOverDialog adds actions for three buttons and a star sound; the others add nothing.
 */
using System;

/// <summary>
/// What the dialogs share: shown or hidden.
/// </summary>
public class Dialog {

	public bool isShown { get; private set; }

	public void Show()
	{
		isShown = true;
	}

	public void Hide()
	{
		isShown = false;
	}
}

public class GameOverDialog : Dialog {

	public Action Button_Restart_OnClick;
	public Action Button_MainMenu_OnClick;
	public Action Button_Next_OnClick;
	public Action Audio_Star;
}

public class GamePauseDialog : Dialog { }

public class ConfirmationExitDialog : Dialog { }

public class ConfirmationRestartDialog : Dialog { }

public class UnlockCarDialog : Dialog { }
