/*
 * Draws the options screen with Unity's immediate-mode GUI and edits the static settings in
 * prefsController in place. Start loads the stored values. Each OnGUI pass binds the name field
 * and four selection grids straight to those statics. The save button writes them back and loads
 * the "home" scene. The level grid offers three choices only when rondaVersion is "pro".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class optionsGUI : MonoBehaviour
{
	
	public GUISkin guiSkin;
	
	public Texture2D saveButton;
	

	private int buttonHeight;
	
	private string[] niveauStringsPro = new string[]
	{
		"1",
		"2",
		"3"
	};
	
	private string[] niveauStrings = new string[]
	{
		"1"
	};
	
	private string[] partieDeStrings = new string[]
	{
		"21",
		"41"
	};
	
	private string[] voixStrings = new string[]
	{
		"F",
		"M"
	};
	
	private string[] musicStrings = new string[]
	{
		"Oui",
		"Non"
	};

	public virtual void Start()
	{
		// Set here rather than at the field, so Start must run before the first OnGUI draws rows
		// that are 2 * buttonHeight = 100 layout units apart.
		buttonHeight = 50;
		prefsController.getPrefs();
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		// Layout uses a fixed 1000 x 1000 space stretched to the screen; on a 2000 x 1000 screen
		// scaleX is 2, so the label at x 120 is drawn at pixel 240.
		float scaleX = Screen.width / 1000f;
		float scaleY = Screen.height / 1000f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(scaleX, scaleY, 1f));
		int top = 350;
		int labelLeft = 120;
		int fieldLeft = 500;
		GUI.Label(new Rect(labelLeft, top, 300f, buttonHeight), "Nom");
		prefsController.nom = GUI.TextField(new Rect(fieldLeft, top, 300f, buttonHeight), prefsController.nom, 25);
		GUI.Label(new Rect(labelLeft, top + 2 * buttonHeight, 300f, buttonHeight), "Ta voix");
		// SelectionGrid returns the chosen index, so voix, niveau, partieDe and music hold indexes
		// into the string arrays, not the labels.
		prefsController.voix = GUI.SelectionGrid(new Rect(fieldLeft, top + 2 * buttonHeight, 300f, buttonHeight), prefsController.voix, voixStrings, 2, "toggle");
		GUI.Label(new Rect(labelLeft, top + 4 * buttonHeight, top, buttonHeight), "Niveau");
		if (prefsController.rondaVersion == "pro")
		{
			prefsController.niveau = GUI.SelectionGrid(new Rect(fieldLeft, top + 4 * buttonHeight, 300f, buttonHeight), prefsController.niveau, niveauStringsPro, 3, "toggle");
		}
		else
		{
			prefsController.niveau = GUI.SelectionGrid(new Rect(fieldLeft, top + 4 * buttonHeight, 300f, buttonHeight), prefsController.niveau, niveauStrings, 1, "toggle");
		}
		GUI.Label(new Rect(labelLeft, top + 6 * buttonHeight, 300f, buttonHeight), "Partie de");
		prefsController.partieDe = GUI.SelectionGrid(new Rect(fieldLeft, top + 6 * buttonHeight, 300f, buttonHeight), prefsController.partieDe, partieDeStrings, 2, "toggle");
		GUI.Label(new Rect(labelLeft, top + 8 * buttonHeight, 300f, buttonHeight), "Musique\nd'ambiance");
		prefsController.music = GUI.SelectionGrid(new Rect(fieldLeft, top + 8 * buttonHeight, 300f, buttonHeight), prefsController.music, musicStrings, 2, "toggle");
		if (GUI.Button(new Rect(labelLeft + 50, top + 10 * buttonHeight, 660f, 120f), saveButton))
		{
			StartCoroutine(playAudio("click"));
			saveOptions();
			Application.LoadLevel("home");
			return;
		}
	}

	public virtual void saveOptions()
	{
		prefsController.savePrefs();
	}

	public virtual IEnumerator playAudio(string sound)
	{
		// Needs an AudioSource on this object; the clip is looked up by name in Resources, and the
		// coroutine ends once the clip's length has elapsed.
		GetComponent<AudioSource>().clip = (UnityEngine.Resources.Load(sound) as AudioClip);
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
	}

	public virtual void Main()
	{
	}
}
