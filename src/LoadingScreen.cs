/*
 * Survives scene changes and draws loadingTexture stretched over the whole screen while a level is
 * loading; the flag is refreshed each frame from Application.isLoadingLevel.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	public Texture loadingTexture;
	private bool loading = true;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Update()
	{
		if (Application.isLoadingLevel)
			loading = true;
		else
			loading = false;
	}
	
	void OnGUI()
	{
		
		if (loading)
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), loadingTexture, ScaleMode.StretchToFill);
	}
}
