/*
 * Keeps the running score, shows it in a UI Text, saves it to PlayerPrefs under keys chosen by the
 * match mode, and drives a floating score label. Update keeps the score at 0 while the MainMenu
 * scene is active, and it stops every coroutine on this component when detenerActividad is set.
 * The scene's UI is registered through the Set methods; text updates do nothing until a Text has
 * been registered. The animated add puts the full amount into puntuacion at once, then counts the
 * shown value up in steps and saves when the count ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour {

    /// <summary>
    /// The animated counter uses BUENA and MALA as its step sizes, 10 and 5; NEUTRA is not read in
    /// this class.
    /// </summary>
    public const int PUNTOS_PELOTA_NEUTRA               = 5;
    public const int PUNTOS_PELOTA_BUENA                = 10;
    public const int PUNTOS_PELOTA_MALA                 = 5;

    public static ScoreManager instance;
    
    public int puntuacion;
    public int puntuacionDelanteroPenalty;
    public int puntuacionDelanteroFreekicks;
    public int puntuacionPortero;

    /// <summary>
    /// Polled by Update: setting it true stops all coroutines on this component on the next frame,
    /// and the flag then clears itself.
    /// </summary>
    public bool detenerActividad;

    public Text textoPuntuacion;
    public Text textoContextual;


    public GameObject floatingScore;
    public GameObject floatingScoreParent;
    private Text floatingScoreText;
    private CanvasGroup floatingScoreCanvasGroup;
    private Coroutine c_fadeOut;
    private Coroutine c_sumarPuntuacionAnimado;
    private Coroutine c_waitForFade;

    private string escenaActivaString = string.Empty;
    /// <summary>
    /// Seconds the floating label stays fully visible before its fade starts.
    /// </summary>
    private float timeForFadeWait = 1f;

    /// <summary>
    /// One wait object, reused for every step of the score counter.
    /// </summary>
    private WaitForSeconds scoreWait = new WaitForSeconds(0.005f);

    private void Awake()
    {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () {

        // Checked every frame, so the score stays 0 while MainMenu is the active scene; the shown
        // text is not refreshed here.
        escenaActivaString = SceneManager.GetActiveScene().name;
        if (escenaActivaString == "MainMenu")
        {
            puntuacion = 0;
        }

        if (detenerActividad){
            detenerActividad = false;
            StopActivity();
        }
	}

    public void SumarPuntuacion(int puntos)
    {
        puntuacion += puntos;
        ActualizarPuntuacion();
        ActualizarTextoPuntuacion();
    }

    public void SumarPuntuacion(int puntos, bool animacion)
    {
        if (!animacion)
        {
            SumarPuntuacion(puntos);
            return;
        }

        // The coroutine adds puntos to puntuacion immediately, so puntuacion already holds the new
        // total as soon as this call returns.
        c_sumarPuntuacionAnimado = StartCoroutine(SumarPuntuacionAnimado(puntos));
    }

    public void SetPuntuacionText(GameObject puntuacionText)
    {
        textoPuntuacion = puntuacionText.GetComponent<Text>();
    }

    public void SetContextualText(GameObject contextText)
    {
        textoContextual = contextText.GetComponent<Text>();
    }

    /// <summary>
    /// The label must have a CanvasGroup and a Panel/Texto child with a Text. Only goalkeeperMode
    /// updates floatingScoreParent, which the positioned overload moves; otherwise that field keeps
    /// its earlier value.
    /// </summary>
    public void SetFloatingScoreText(GameObject textObj, bool goalkeeperMode = false)
    {
        floatingScore = textObj;
        if (goalkeeperMode)
        {
            floatingScoreParent = textObj.transform.parent.gameObject;
        }
        floatingScoreText = floatingScore.transform.Find("Panel/Texto").gameObject.GetComponent<Text>();
        floatingScoreCanvasGroup = floatingScore.GetComponent<CanvasGroup>();
    }

    private void StopActivity()
    {
        // This also stops a running counter, leaving the text at an intermediate value and
        // PlayerPrefs unsaved, while puntuacion already holds the total.
        StopAllCoroutines();
    }

    private void ActualizarTextoPuntuacion()
    {
        if (textoPuntuacion == null)
        {
            return;
        }
        textoPuntuacion.text = puntuacion.ToString();
    }

    /// <summary>
    /// Shows a given value instead of the total; the counter uses it for intermediate values.
    /// </summary>
    private void ActualizarTextoPuntuacion(int puntos)
    {
        if (textoPuntuacion == null)
        {
            return;
        }
        textoPuntuacion.text = puntos.ToString();
    }

    public void OtorgaPuntosFlotantes(string text)
    {
        if (floatingScoreText == null)
        {
            return;
        }

        floatingScoreText.text = text;
        floatingScoreCanvasGroup.alpha = 1;
        // Label stays fully visible for timeForFadeWait (1 s) and then fades out at speed 1, about
        // one more second. An earlier label's wait is stopped so it can't fade this one early.
        if (c_waitForFade != null)
            StopCoroutine(c_waitForFade);
        c_waitForFade = StartCoroutine(waitForFade(timeForFadeWait));
    }

    /// <summary>
    /// When sinFadeIn is false, this falls back to the timed fade and ignores position. When it is
    /// true, the label is shown through Animator bools and its parent moved to position, and no
    /// fade coroutine runs.
    /// </summary>
    public void OtorgaPuntosFlotantes(string text, Vector3 position, bool sinFadeIn)
    {
        if (!sinFadeIn)
        {
            OtorgaPuntosFlotantes(text);
            return;
        }
        if (floatingScoreText == null)
        {
            return;
        }

        floatingScoreText.text = text;

        // Multi-line text sets a different Animator bool; neither bool is reset in this class.
        if (text.Contains("\n"))
        {
            floatingScore.GetComponent<Animator>().SetBool("GivePointsMultilineal", true);
        }
        else
        {
            floatingScore.GetComponent<Animator>().SetBool("GivePoints", true);
        }

        floatingScoreParent.transform.position = position;

    }

    private IEnumerator SumarPuntuacionAnimado(int puntos)
    {
        int puntosTemp = puntuacion;
        
        // Se anticipa a la siguiente puntuación (antes de que sea animada) para poder extraer cuantos puntos y cómo se han obtenido
        puntuacion += puntos;

        // Example: score 0 plus 17. The gap 17 gives a step of 10; the gap 7 gives a step of 5,
        // reaching 15; then 16 and 17 one at a time. That makes four steps, each followed by a
        // 0.005 s wait.
        while(puntosTemp < puntuacion)
        {
            // Animación por saltos de 10
            if ((puntuacion - puntosTemp) >= PUNTOS_PELOTA_BUENA)
            {
                puntosTemp += PUNTOS_PELOTA_BUENA;
            }
            // Animación por saltos de 5
            else if ((puntuacion - puntosTemp) >= PUNTOS_PELOTA_MALA) 
            {
                puntosTemp += PUNTOS_PELOTA_MALA;
            }
            // Animación por punto a punto
            else
            {
                puntosTemp++;
            }

            ActualizarTextoPuntuacion(puntosTemp);
            yield return scoreWait;
        }

        // The save happens only after the count reaches the total.
        ActualizarPuntuacion();
    }

    private IEnumerator waitForFade(float timeInSeconds)
    {
        yield return new WaitForSeconds(timeInSeconds);
        // Alpha falls from 1 to 0 at speed 1, which takes about one second.
        c_fadeOut = StartCoroutine(fadeOut(floatingScoreCanvasGroup, 1f));
    }

    private IEnumerator fadeIn(CanvasGroup canvasGroup, float speed)
    {
        // The comparison with null also ends the loop if the CanvasGroup has been destroyed.
        while (canvasGroup != null && canvasGroup.alpha < 1)
        {
            float increment = speed * Time.deltaTime;
            if (canvasGroup.alpha + increment > 1)
            {
                canvasGroup.alpha = 1;
            }
            else
            {
                canvasGroup.alpha += speed * Time.deltaTime;
            }
            yield return null;
        }

        // After reaching full alpha it chains into a fade-out of floatingScoreCanvasGroup, which
        // may not be the group that was passed in.
        c_fadeOut = StartCoroutine(fadeOut(floatingScoreCanvasGroup, 1f));
    }

    private IEnumerator fadeOut(CanvasGroup canvasGroup, float speed)
    {
        while (canvasGroup != null && canvasGroup.alpha > 0)
        {
            float increment = speed * Time.deltaTime;
            // Clamped so that alpha stops exactly at 0 and never goes negative.
            if (canvasGroup.alpha - increment < 0)
            {
                canvasGroup.alpha = 0;
            }
            else
            {
                canvasGroup.alpha -= speed * Time.deltaTime;
            }
            yield return null;
        }
    }

    private void ActualizarPuntuacion()
    {
        // MatchManager.instance must exist. In shooter mode the same score is written to both
        // striker keys, and in other modes to the goalkeeper key. The key strings must match
        // exactly wherever they are read.
        if (MatchManager.instance.GetMatchMode() == MatchManager.eMatchMode.shooterMode)
        {
            PlayerPrefs.SetInt("puntuacionDelanteroPenalty", puntuacion);
            PlayerPrefs.SetInt("puntuacionDelanteroFreekikcs", puntuacion);
        }
        else
        {
            PlayerPrefs.SetInt("puntuacionPortero", puntuacion);
        }
    }
}
