using UnityEngine;

/// <summary>
/// On the head bone: shows the hair style of a look id, or none.
/// </summary>
public class HairController : MonoBehaviour
{
	public GameObject[] pelos;

	public void CambiarPelo(int lookId)
	{
		for (int i = 0; i < pelos.Length; i++)
		{
			pelos[i].SetActive(i == lookId);
		}
	}

	public void PonerCalvo()
	{
		foreach (GameObject pelo in pelos)
		{
			pelo.SetActive(false);
		}
	}
}
