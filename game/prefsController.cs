/*
 * Holds the game settings as static fields shared by the options screen and the opponent logic,
 * loaded from PlayerPrefs by getPrefs and written back by savePrefs under the same keys.
 */
using System;
using UnityEngine;

[Serializable]
public class prefsController
{
	[NonSerialized]
	public static int niveau;
	
	[NonSerialized]
	public static int partieDe;
	
	[NonSerialized]
	public static int voix;
	
	[NonSerialized]
	public static int music;
	
	[NonSerialized]
	public static string nom;
	
	[NonSerialized]
	public static string rondaVersion;

	public static void getPrefs()
	{
		// Defaults apply when a key is absent: index 0 for level, game length and music, 1 for
		// voice, and empty name and version strings.
		niveau = PlayerPrefs.GetInt("niveau", 0);
		partieDe = PlayerPrefs.GetInt("partieDe", 0);
		voix = PlayerPrefs.GetInt("voix", 1);
		music = PlayerPrefs.GetInt("music", 0);
		nom = PlayerPrefs.GetString("nom", string.Empty);
		rondaVersion = PlayerPrefs.GetString("rondaVersion", string.Empty);
	}
	
	public static void savePrefs()
	{
		PlayerPrefs.SetInt("niveau", niveau);
		PlayerPrefs.SetInt("partieDe", partieDe);
		PlayerPrefs.SetInt("voix", voix);
		PlayerPrefs.SetInt("music", music);
		PlayerPrefs.SetString("nom", nom);
		PlayerPrefs.SetString("rondaVersion", rondaVersion);
	}
}
