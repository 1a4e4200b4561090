/*
 * Configures one button of the offline tournament grid from its column, row, key, name, star count
 * and lock state. SetButtonParameters stores these values and places the button on a curved grid
 * of five columns and four rows. It then gives the button either a grey locked look or a green
 * look showing its name.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfflineTournamentButton : MonoBehaviour {

	public int col;
	public int row;
	public string keyString;
	public string name;
	public int stars;
	public bool locked;

	/// <summary>
	/// Example: col 3, row 1 gives a local rotation of 15 degrees around Y and a position of (35,
	/// 30, -5). A column outside 0 to 4 leaves x and z at 0 and keeps the current rotation. A row
	/// outside 0 to 3 leaves y at 0.
	/// </summary>
	public void SetButtonParameters(int newCol, int newRow, string newkeyString, string newName, int newStars, bool isLocked)
	{
		col = newCol;
		row = newRow;
		keyString = newkeyString;
		name = newName;
		stars = newStars;
		locked = isLocked;

		Image myImage = this.gameObject.GetComponent<Image>();
		// Expects children named Lock and Text. If either is missing, Find returns null and the
		// next access throws.
		Image lockImage = this.transform.Find ("Lock").gameObject.GetComponent<Image>();
		Text myText = this.transform.Find ("Text").gameObject.GetComponent<Text>();

		float xPos = 0f;
		float yPos = 0f;
		float zPos = 0f;

		// Outer columns are turned further and pulled back in z: -20 at the edges and -5 next to
		// the centre. This bends the grid into an arc around the centre column.
		switch (col) {// Place the buttons each column

		case 0:
			this.transform.localRotation = Quaternion.Euler(new Vector3 (0f, -30f, 0f));
			xPos = -70f;
			zPos = -20f;
			break;
		case 1:
			this.transform.localRotation = Quaternion.Euler(new Vector3 (0f, -15f, 0f));
			xPos = -35f;
			zPos = -5f;
			break;
		case 2:
			this.transform.localRotation = Quaternion.Euler(new Vector3 (0f, 0f, 0f));
			xPos = 0f;
			break;
		case 3:
			this.transform.localRotation = Quaternion.Euler(new Vector3 (0f, 15f, 0f));
			xPos = 35f;
			zPos = -5f;
			break;
		case 4:
			this.transform.localRotation = Quaternion.Euler(new Vector3 (0f, 30f, 0f));
			xPos = 70f;
			zPos = -20f;
			break;
		}

		switch (row) {// Place the buttons each row

		case 0: 
			yPos = 44f;
			break;
		case 1: 
			yPos = 30f;
			break;
		case 2: 
			yPos = 16f;
			break;
		case 3: 
			yPos = 2f;
			break;
		}

		this.transform.localPosition = new Vector3 (xPos, yPos, zPos);


		// Locked buttons show the lock icon and never write the label text.
		if(locked)
		{
			//SET LOCKED SPRITE
			myImage.sprite = (Sprite)Resources.Load("Sprites/00_button_grey_01", typeof(Sprite));
			lockImage.gameObject.SetActive(true);
		}
		else
		{
			//SET AVAILABLE SPRITE
			myImage.sprite = (Sprite)Resources.Load("Sprites/00_button_green_01", typeof(Sprite));
			myText.gameObject.SetActive(true);
			myText.text = name;
		}

		// The GameObject is renamed to the button's name whether the button is locked or not.
		gameObject.name = name;
	
	}
}
