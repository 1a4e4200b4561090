using System.Collections;
using UnityEngine;

/// <summary>
/// Persistent singleton with one source each for music, ambient, effects and the announcer's
/// voice. SetVolume picks the ambient source by id 101, the music by any other.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager instance;

	public bool activoSonido = true;
	public bool activoMusica = true;

	public AudioSource aSouceMusica;
	public AudioSource aSourceAmbiente;
	public AudioSource aSourceFX;
	public AudioSource aSourceVoz;

	/// <summary>
	/// Effects by the index PlayFX is called with; ambient 0 is the stadium, 1 the training pitch.
	/// </summary>
	public AudioClip[] clipsFX;
	public AudioClip[] clipsAmbiente;

	// Announcer lines
	public AudioClip[] clips_GOAL;
	public AudioClip[] clips_GOAL_KICK;
	public AudioClip[] clips_SAVE;
	public AudioClip[] clips_POST;
	public AudioClip[] clips_OUT;

	private Coroutine c_fade;

	void Awake()
	{
		instance = this;
	}

	public void PlayFX(int indice)
	{
		if (activoSonido)
		{
			aSourceFX.PlayOneShot(clipsFX[indice]);
		}
	}

	public void PlayAmbient(int indice)
	{
		aSourceAmbiente.clip = clipsAmbiente[indice];
		aSourceAmbiente.loop = true;
		aSourceAmbiente.Play();
	}

	public void PlayMusic()
	{
		aSouceMusica.loop = true;
		aSouceMusica.Play();
	}

	public void StopMusic()
	{
		aSouceMusica.Stop();
	}

	public void StopSound()
	{
		aSourceAmbiente.Stop();
		aSourceFX.Stop();
		aSourceVoz.Stop();
	}

	/// <summary>
	/// Plays the announcer line of that name on the voice source.
	/// </summary>
	public void PlayVoice(string clipName)
	{
		if (!activoSonido)
		{
			return;
		}

		foreach (AudioClip[] lista in new AudioClip[][] { clips_GOAL, clips_GOAL_KICK, clips_SAVE, clips_POST, clips_OUT })
		{
			foreach (AudioClip clip in lista)
			{
				if (clip.name == clipName)
				{
					aSourceVoz.clip = clip;
					aSourceVoz.Play();
					return;
				}
			}
		}
	}

	public bool IsVoicePlaying()
	{
		return aSourceVoz.isPlaying;
	}

	/// <summary>
	/// Sets a source's volume at once, or over one second when fade is true.
	/// </summary>
	public void SetVolume(float volume, int source, bool fade)
	{
		AudioSource fuente = source == 101 ? aSourceAmbiente : aSouceMusica;

		if (c_fade != null)
		{
			StopCoroutine(c_fade);
		}

		if (fade)
		{
			c_fade = StartCoroutine(FadeVolume(fuente, volume));
		}
		else
		{
			fuente.volume = volume;
		}
	}

	private IEnumerator FadeVolume(AudioSource fuente, float volume)
	{
		while (fuente.volume != volume)
		{
			fuente.volume = Mathf.MoveTowards(fuente.volume, volume, Time.deltaTime);
			yield return null;
		}
	}
}
