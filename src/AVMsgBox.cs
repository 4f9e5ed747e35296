/// <summary>
/// The device's native message box; YES_NO goes through AVDialogBox.
/// </summary>
public static class AVMsgBox
{
	public static void Show(string title, string msg, AVMsgBoxType type = AVMsgBoxType.OK, AVMsgBoxHandler handler = null)
	{
		// A YES_NO box goes to AVDialogBox, whose true or false choice becomes YES or NO; handler
		// may be null.
		if (type == AVMsgBoxType.YES_NO)
		{
			AVDialogBox.CreateYesNoBox(title, msg, (choice) =>
			{
				if (handler != null)
					handler(choice ? AVMsgBoxResponse.AV_MSG_BOX_RESPONSE_YES : AVMsgBoxResponse.AV_MSG_BOX_RESPONSE_NO);
			});
			return;
		}

		// The handler is not passed on here, so it is never called for an OK box.
		AVAndroidInterface.Dialog.ShowMessage(title, msg, null, null);
	}
}

public enum AVMsgBoxType
{
	OK,
	YES_NO
}

public enum AVMsgBoxResponse
{
	AV_MSG_BOX_RESPONSE_YES,
	AV_MSG_BOX_RESPONSE_NO,
	AV_MSG_BOX_RESPONSE_OK
}

/// <summary>
/// Receives the player's answer to a YES_NO box.
/// </summary>
public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);
