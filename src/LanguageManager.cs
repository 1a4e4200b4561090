/*
 * Holds the translated UI texts in a lazily created singleton that is not a Unity component. The
 * constructor fills the supported list, picks the starting language and loads its text from
 * Resources under "Language/" into the Idioma dictionary. IdiomaKey reads from that dictionary,
 * while CambiarIdioma steps to the next language, saves it in PlayerPrefs and reloads the
 * dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class LanguageManager {
	
	/// <summary>
	/// Order matters: CambiarIdioma cycles through the entries in this order, and index 0 is the
	/// fallback.
	/// </summary>
	public List<string> idiomas;

	public Dictionary<string, string> Idioma;
	
	public string idiomaActual;
	
	private static LanguageManager sharedinstance = null;

	/// <summary>
	/// The instance is created on first access, so the constructor's PlayerPrefs and Resources
	/// reads happen at that moment.
	/// </summary>
	public static LanguageManager instance 
	{
		get {
			if( sharedinstance == null )
            {
                sharedinstance = new LanguageManager();
				
				return sharedinstance;
			}
			
			return sharedinstance;
		}
	}

	public LanguageManager() {
		idiomas = new List<string>();
        idiomas.Add("English");
        idiomas.Add("Spanish");

        Idioma = new Dictionary<string, string>();
        
		// A saved preference comes first; without one, the system language is used when it is
		// supported, and English, the first entry, otherwise.
		if (PlayerPrefs.HasKey("Language") || ComprobarSiExisteIdioma(Application.systemLanguage.ToString()))
			idiomaActual = PlayerPrefs.HasKey("Language") ? PlayerPrefs.GetString("Language") : Application.systemLanguage.ToString();
		else
			idiomaActual = idiomas[0];
		
		CargarIdioma(idiomaActual);
	}

    /// <summary>
    /// Only lines starting with a double quote are read. All quotes and semicolons are removed, the
    /// text is split on '=', spaces are stripped from the key and the value's first character is
    /// dropped. For example, "title" = "Hi"; becomes key title with value Hi. A repeated key keeps
    /// its first value.
    /// </summary>
    private void CargarIdioma(string idiomaActual) {
        TextAsset file = (TextAsset)Resources.Load("Language/" + idiomaActual);
        StringReader reader = new StringReader(file.text);

        Idioma.Clear();

        string ln;
        while ((ln = reader.ReadLine()) != null) {
            if (ln.Length > 0) {
                if (ln[0] == '\"') {
                    ln = ln.Replace("\"", string.Empty);
                    ln = ln.Replace(";", string.Empty);
                    string[] line = ln.Split("="[0]);

                    line[0] = line[0].Replace(" ", string.Empty);
                    line[1] = line[1].Substring(1, line[1].Length - 1);
                    if (!Idioma.ContainsKey(line[0]))
                        Idioma.Add(line[0], line[1]);
                }
            }
        }
        reader.Close();
    }

	/// <summary>
	/// A missing key is returned as it is. Both paths then turn each ~ into a line break and remove
	/// ∫, so a~b becomes two lines.
	/// </summary>
	public string IdiomaKey(string key) {
        string localKey = string.Empty;
        if (Idioma.ContainsKey(key))
            localKey = Idioma[key];
		else
			localKey = key;

        localKey = localKey.Replace("~", "\n");
        localKey = localKey.Replace("∫", string.Empty);
        return localKey;
	}
	
	/// <summary>
	/// An unknown current language gives index -1, which moves to the first entry; from the last
	/// entry, Spanish, the cycle wraps back to English.
	/// </summary>
	public void CambiarIdioma() {
		int indiceActual = idiomas.IndexOf(idiomaActual);

		if (indiceActual == (idiomas.Count - 1))
			idiomaActual = idiomas[0];
		else
			idiomaActual = idiomas[indiceActual + 1];

		PlayerPrefs.SetString("Language", idiomaActual);

		CargarIdioma(idiomaActual);
	}

	/// <summary>
	/// The comparison is exact and case-sensitive; systemLanguage.ToString() yields enum names such
	/// as "Spanish", which match the list entries.
	/// </summary>
	private bool ComprobarSiExisteIdioma(string idioma) {
		bool existe = false;
		for (int i = 0; i < idiomas.Count; i++)
		{
			if (idioma == idiomas[i])
			{
				existe = true;
				break;
			}
			else
				existe = false;
		}
		
		return existe;
	}
}
