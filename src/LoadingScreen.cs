using UnityEngine;

[System.Serializable]
public class LoadingScreen : MonoBehaviour
{
	public static LoadingScreen Instance;	// We need to keep track of the loadingscreen object, so that we can call functions like Show and Hide
	public GameObject LoadingScreenImage;	// This is the actual loadingscreen (can be a sprite or a GUITexture)

	/// <summary>
	/// Looks up the image by the name "ImgLoadingScreen" before the duplicate check, so a second
	/// copy also finds the image of the scene it was placed in.
	/// </summary>
	public virtual void Awake ()
	{
		LoadingScreenImage = GameObject.Find("ImgLoadingScreen");
		// Only the first instance survives scene changes; any later copy destroys itself and hides
		// the shared image.
		if (Instance)	// Are we trying to spawn a second one?
		{
			Destroy(gameObject);	// Destroy the new one
			Hide();
		} 
		else
		{
			Instance = this;	// If we don't have a loadingscreen now, then assign this one to the public variable
			Instance.LoadingScreenImage.SetActive(false);		// Hide the loadingscreen by default
			DontDestroyOnLoad(this);						// Don't destroy the loadingscreen when we switch scenes, so that the loadingscreen is always present
		}
	}

	public virtual void Update ()		// You can edit this for more control over the loadingscreen, e.g. make it fade in and out
	{
		// Hides the image once the scene load has finished, so callers only ever need to call
		// Show.
		if (!Application.isLoadingLevel && LoadingScreenImage.activeInHierarchy)		// if the new scene finished loading, and the loadingscreen is active
			Hide ();
	}

	public static void Show ()		// Activate the loadingscreen
	{
		if (!InstanceExists()) return;
		Instance.LoadingScreenImage.SetActive(true);
	}

	public static void Hide ()		// Hide the loadingscreen
	{
		if (!InstanceExists()) return;
		Instance.LoadingScreenImage.SetActive(false);
	}
	/// <summary>
	/// Show and Hide return quietly when no instance has been created, so menus work without a
	/// loading screen in the scene.
	/// </summary>
	public static bool InstanceExists () { return Instance != null;}
}
