/*
 * Shows the rules screen: each GUI pass draws the rules text and a return button on a fixed 2000
 * by 2600 layout scaled to the screen. Pressing the button starts the click sound and loads the
 * "home" scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class helpGui:MonoBehaviour {
	public GUISkin guiSkin;
	public Texture2D reurnButton;
	public float native_height;
	string rulesText;
	
	public helpGui() {
		native_height = 1920;
rulesText = "Ronda Casino essaye de s adapter le mieux \n possible aux Regles standards de Ronda \n Ref: http://fr.wikipedia.org/\n wiki/Ronda_(jeu_de_cartes)\n\n Pour cela vous devez annoncer, avant \n de jouer, en appuyant sur les boutons : \n                  pour annoncer : Bwahed \n / Bkhamsa / Baachra \n                 pour annoncer : Ronda \n                 pour annoncer : Tringa \n Missa se faisant automatiquement.\n\n Derniere main\n Celui qui distribue doit obligatoirement gagner\n le dernier pli.\n - S'il ne reussit pas a gagner le dernier pli, le\n joueur adverse empoche 5 points.\n - Si la derniere carte qui lui permet de gagner\n le dernier pli est un 1, le joueur adverse\n empoche 5 points.\n - Si la derniere carte qui lui permet de gagner\n le dernier pli est un 12, il empoche 5 points.\n\n PS. Appuyez sur le score pour voir les \n dernieres cartes jouees.";		
	}
	
	public void Awake() {
	}
	
	/// <summary>
	/// Loads the named Resources clip into this object's AudioSource, plays it, then waits for the
	/// clip's length; a later call on the same source replaces the sound.
	/// </summary>
	public IEnumerator playAudio(string sound) {
		GetComponent<AudioSource>().clip = (Resources.Load(sound) as AudioClip);
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
	}

	public void OnGUI() {
		GUI.skin = guiSkin;		
		// Layout coordinates live in a 2000 by 2600 space: on a 1000 by 1300 screen both ratios
		// are 0.5, so the button at (400, 2200) is drawn at (200, 1100).
		float width_ratio = Screen.width / 2000.0f;
		float height_ratio = Screen.height / 2600.0f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(width_ratio,height_ratio,1));
		GUI.Label(new Rect(360, 640, 1020, 1800), rulesText);
		if(GUI.Button(new Rect(400, 2200, 1150, 140), reurnButton)) {
			StartCoroutine_Auto(playAudio("click"));
			Application.LoadLevel("home");
		}
	}
	
	public void Main() {
	}
}
