using UnityEngine;

/// <summary>
/// Sits on each draggable tool. While enabled, it passes NGUI's press on to the tool's children as
/// ParentPressed and ParentReleased.
/// </summary>
public class ToolController : MonoBehaviour
{
	void OnPress(bool isPressed)
	{
		if (!enabled)
		{
			return;
		}
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SendMessage(isPressed ? "ParentPressed" : "ParentReleased");
		}
	}
}
