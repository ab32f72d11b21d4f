// Stand-in for the NGUI widgets the scripts use (not NGUI itself): a sprite with a name and a fill,
// a label with text, and a scale tween. Nothing is drawn.
using UnityEngine;

public class UISprite : Behaviour
{
	public string spriteName = "";
	float fill = 1f;

	/// <summary>Held within 0..1, as NGUI does.</summary>
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
}

public class UILabel : Behaviour
{
	public string text = "";
}

/// <summary>While enabled, scales its transform from `from` to `to` over `duration` seconds.</summary>
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public float duration = 1f;
	float elapsed;

	void Update ()
	{
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp (from, to, elapsed / duration);
	}
}
