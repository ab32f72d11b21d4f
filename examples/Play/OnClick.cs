// NGUI's button binding, as the scenes set it in the editor: a click on this object calls the
// named method on the target script.
using UnityEngine;

namespace Play
{
	public class OnClick : MonoBehaviour
	{
		public MonoBehaviour target;
	}

	public static class OnClickLayout
	{
		/// <summary>A clickable UI button whose clicks go to the target script.</summary>
		public static GameObject Button (string name, MonoBehaviour target, GameObject parent = null, float x = 0, float y = 0)
		{
			return Layout.Obj (name, x, y, 0, parent).Box ().With<OnClick> (c => c.target = target);
		}
	}
}
