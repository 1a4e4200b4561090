/*
 * Fills the sibling Text once from the language manager with '#' plus the key, then removes this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraducirTexto : MonoBehaviour
{
	[Tooltip("Pon la 'key' tal como está en el archivo del idioma")]
	public string keyATraducir;

	void Start ()
	{
		GetComponent<Text>().text=LanguageManager.instance.IdiomaKey("#"+keyATraducir);

		Destroy (this);
	}


}
