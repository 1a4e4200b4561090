/*
 * Fills the purchase panel texts from LanguageManager and inserts the full version price from
 * ComprasManager into the #ifYouliked text. CambiarTextos can be called again to refresh the
 * texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelCompras : MonoBehaviour {

	public Text ifYouliked;
	public Text accept;
	public Text cancel;

	void Start () {
		CambiarTextos ();
	}

	public void CambiarTextos(){

		ifYouliked.text = string.Format(LanguageManager.instance.IdiomaKey("#ifYouliked"),ComprasManager.instance.precioFullVersion);
		accept.text = LanguageManager.instance.IdiomaKey("#ok");
		cancel.text = LanguageManager.instance.IdiomaKey("#close");
	}
}
