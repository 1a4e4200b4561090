using UnityEngine;

/// <summary>
/// The free-kick wall: places up to jugadores.Length players at a spot, and plays their jump,
/// celebration and losing clips.
/// </summary>
public class BarreraManager : MonoBehaviour
{
	public static BarreraManager instance;

	/// <summary>Wall players, each with an Animation and a HairController on its head.</summary>
	public GameObject[] jugadores;

	/// <summary>Look id that means no hair.</summary>
	public const int LOOK_CALVO = 9;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Puts the first count players at the position, turned by euler; count 0 hides the wall.
	/// </summary>
	public void ColocarBarreraEnPosicion(Vector3 pos, Vector3 euler, int count)
	{
		transform.position = pos;
		transform.rotation = Quaternion.Euler(euler);

		for (int i = 0; i < jugadores.Length; i++)
		{
			jugadores[i].SetActive(i < count);
		}
	}

	public void BarrierJump()
	{
		PlayAll("salto");
	}

	public void BarrierCelebration()
	{
		PlayAll("celebracion");
	}

	public void BarrierLosing()
	{
		PlayAll("lamento");
	}

	public void BarrierChangeHair(int slot, int lookId)
	{
		HairController pelo = jugadores[slot].GetComponentInChildren<HairController>(true);

		if (lookId == LOOK_CALVO)
		{
			pelo.PonerCalvo();
		}
		else
		{
			pelo.CambiarPelo(lookId);
		}
	}

	/// <summary>
	/// Random looks, for training.
	/// </summary>
	public void BarrierChangeHair()
	{
		for (int i = 0; i < jugadores.Length; i++)
		{
			BarrierChangeHair(i, Random.Range(0, LOOK_CALVO + 1));
		}
	}

	private void PlayAll(string clip)
	{
		foreach (GameObject jugador in jugadores)
		{
			if (jugador.activeSelf)
			{
				jugador.GetComponent<Animation>().CrossFade(clip);
			}
		}
	}
}
