/*
 * Gives UI buttons one handler per destination scene. Each handler passes a fixed scene name, or
 * the current scene's name for restart, to LoadingEkrani.LevelYukle. Every load handler also sets
 * the time scale back to 1 and unpauses audio, so a load started from a paused screen resumes
 * normal play. The shared birkez flag lets only the first load call on an instance go through, and
 * later calls do nothing unless the flag is set back to true. Exit ignores the flag.
 */
using UnityEngine;

[System.Serializable]
public class LoadedLevelJava : MonoBehaviour {

	/// <summary>
	/// Cleared by whichever load method runs first, and no method here sets it again.
	/// </summary>
	public	bool birkez = true;

	public void LoadLevelMenu () {

				if(birkez == true)
				{
				// Scene names are passed unchanged and must match scenes in the build.
				LoadingEkrani.LevelYukle("Menu");
				Time.timeScale = 1;
				AudioListener.pause=false;
				// Cleared after the call, so pressing again while the load is under way starts no
				// second load.
				birkez = false;		
				}
	}
	
	public void LoadLevelRestart () {
				
				if(birkez == true)
				{
				// Reloads, by name, the scene that is loaded now.
				LoadingEkrani.LevelYukle(Application.loadedLevelName);
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

	public void LoadLevelGarage () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("Garage");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

	//City 1
	public void LoadLevelCity1Sunny () {
			
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 1 Sunny");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

	public void LoadLevelCity1Rainy () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 1 Rainy");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

	public void LoadLevelCity1Snowy () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 1 Snowy");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

		//City 2

	public void LoadLevelCity2Sunny () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 2 Sunny");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

	public void LoadLevelCity2Rainy () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 2 Rainy");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

	public void LoadLevelCity2Snowy () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 2 Snowy");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

	//City 3

	public void LoadLevelCity3Sunny () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 3 Sunny");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

			public void LoadLevelCity3Rainy () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 3 Rainy");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}


	public void LoadLevelCity3Snowy () {
				
				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("City 3 Snowy");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}



	public void LoadLevelArena () {

				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("Arena");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}
			//Desert
	public void LoadLevelDesert () {

				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("Desert");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}

			//Racing
	public void LoadLevelRacing () {

				if(birkez == true)
				{
				LoadingEkrani.LevelYukle("Racing");
				Time.timeScale = 1;
				AudioListener.pause=false;
				birkez = false;		
				}
	}


	/// <summary>
	/// Quits the running player; Application.Quit has no effect inside the editor.
	/// </summary>
	public void Exit () {
				Application.Quit();
	}


}
