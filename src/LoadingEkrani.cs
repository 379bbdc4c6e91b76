/*
 * Shows a persistent, fading loading screen while a scene loads in the background. LevelYukle
 * creates the screen once from a Resources prefab, resets it to transparent and starts the load
 * with activation held back. Update fades the panel and text in and lets the scene switch only at
 * full opacity, then hides the screen once the load is done.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LoadingEkrani : MonoBehaviour {

	[System.NonSerialized]
	private static LoadingEkrani	instance;
	public	RawImage	panel;
	public	Text	yazi;
	public	float	animasyonHizi = 1.25f;
	private	AsyncOperation	loadingIslemi;

	public	static void LevelYukle (string levelAdi) {
			if(instance == null)
			{
			instance = (LoadingEkrani)Instantiate((GameObject)Resources.Load("LoadingEkrani",typeof(GameObject))).GetComponent(typeof(LoadingEkrani));
			DontDestroyOnLoad(instance.gameObject);
			}
			
			instance.gameObject.SetActive(true);
			// Awake runs once for the kept screen; each load fades in again from transparent.
			instance.Awake();
			instance.loadingIslemi = Application.LoadLevelAsync(levelAdi);
			// Holding activation keeps progress at 0.9, shown as "Loading %090", until the fade
			// completes.
			instance.loadingIslemi.allowSceneActivation = false;
	}

	public	void Awake () {
				
				Color color = panel.color;
				color.a = 0;
				panel.color = color;

				Color textColor = yazi.color;
				textColor.a = 0;
				yazi.color = textColor;
	}
		
	public	void Update () {

				yazi.text ="Loading %"+(loadingIslemi.progress*100).ToString("000");
			
			if(loadingIslemi.isDone)
			{
						gameObject.SetActive(false);
			}

			else
			{
				float alpha = panel.color.a + animasyonHizi * Time.deltaTime;
				Color color = panel.color;
				color.a = alpha;
				panel.color = color;


				float textAlpha = yazi.color.a + animasyonHizi * Time.deltaTime;
				Color textColor = yazi.color;
				textColor.a = textAlpha;
				yazi.color = textColor;

				if(panel.color.a >= 1)
					loadingIslemi.allowSceneActivation = true;
			}
	}



}
