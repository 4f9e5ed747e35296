/*
 * Shows native dialogs; a yes/no box spawns a temporary object whose name lets the native side
 * send its answer back to YesNoCallback.
 */
using UnityEngine;

public class AVDialogBox : MonoBehaviour {
	YesNoDialogFunction m_YesNoFunction;
	public static void showConfirmBox(string title, string message)
	{
		AVMsgBox.Show(title, message);
	}

	public static void CreateYesNoBox(string title, string msg, YesNoDialogFunction func)
	{
		AVDialogBox box = new GameObject("AVDialogBox").AddComponent<AVDialogBox>();
		box.m_YesNoFunction = func;
		AVAndroidInterface.Dialog.ShowYesNo(title, msg, box.gameObject.name, "YesNoCallback");
	}
	public void YesNoCallback(string msg)
	{
		// Any reply other than exactly "true" counts as no.
		m_YesNoFunction(msg == "true");
		Destroy (this.gameObject);
	}
	
}

public delegate void YesNoDialogFunction(bool choice);
