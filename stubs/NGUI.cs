// Small working replacement for NGUI.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new();
	void OnClick() => onClick.ForEach(d => d.Execute());
}
public class UILabel : MonoBehaviour { public string text; }
public class UISlider : MonoBehaviour { public float value; }

public record EventDelegate(MonoBehaviour target, string methodName)
{
	public void Execute() => target.Call(methodName);
	/// <summary>
	/// NGUI's Add skips a delegate already in the list; this stub adds it again.
	/// </summary>
	public static void Add(List<EventDelegate> list, EventDelegate del) => list.Add(del);
}
