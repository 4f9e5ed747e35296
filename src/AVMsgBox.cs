using UnityEngine;

/// <summary>
/// The device's native message box. An OK box with a handler gets a receiver object that answers
/// once and destroys itself; YES_NO goes through AVDialogBox.
/// </summary>
public class AVMsgBox : MonoBehaviour
{
	AVMsgBoxHandler m_Handler;

	public static void Show(string title, string msg, AVMsgBoxType type = AVMsgBoxType.OK, AVMsgBoxHandler handler = null)
	{
		if (type == AVMsgBoxType.YES_NO)
		{
			AVDialogBox.CreateYesNoBox(title, msg, (choice) =>
			{
				if (handler != null)
					handler(choice ? AVMsgBoxResponse.AV_MSG_BOX_RESPONSE_YES : AVMsgBoxResponse.AV_MSG_BOX_RESPONSE_NO);
			});
			return;
		}

		string receiver = null;
		if (handler != null)
		{
			AVMsgBox box = new GameObject("AVMsgBox").AddComponent<AVMsgBox>();
			box.m_Handler = handler;
			receiver = box.gameObject.name;
		}
		AVAndroidInterface.Dialog.ShowMessage(title, msg, receiver, "OKCallback");
	}

	public void OKCallback(string msg)
	{
		m_Handler(AVMsgBoxResponse.AV_MSG_BOX_RESPONSE_OK);
		Destroy(this.gameObject);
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

public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);
