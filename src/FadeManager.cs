using UnityEngine;

/// <summary>
/// Fades the black GUITexture of the "FadeManager" object. Fade(true, t) covers the screen over t
/// seconds and sets isFaded once it is fully covered. Fade(false, t) clears isFaded at once and
/// uncovers the screen over t seconds.
/// </summary>
public class FadeManager : MonoBehaviour
{
	public bool isFaded;
	private GUITexture cover;
	private bool fadeIn;
	private float tiempo = 1;

	void Awake()
	{
		cover = gameObject.GetComponent<GUITexture>();
	}

	// Update is called once per frame
	void Update()
	{
		Color color = cover.color;
		color.a = Mathf.Clamp(color.a + (fadeIn ? 1 : -1) * Time.deltaTime / tiempo, 0, 1);
		cover.color = color;
		isFaded = fadeIn && color.a == 1;
	}

	public void Fade(bool fadeIn, float tiempo)
	{
		this.fadeIn = fadeIn;
		this.tiempo = tiempo;
		if(!fadeIn)
		{
			isFaded = false;
		}
	}
}
