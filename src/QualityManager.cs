/*
 * Picks a graphics quality tier at startup from the device model and hardware, and converts
 * between tiers and Unity quality level indices 1 to 3. Awake sets the static instance and runs
 * the detection, which stores the tier in calidadActiva and applies it through QualitySettings.
 * CheckQualityObjects can only run after SetQualityObject has given it a root object; it then
 * shows the one child that matches calidadActiva.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityManager : MonoBehaviour {

    public static QualityManager instance;

    public calidadJuego calidadActiva;
    /// <summary>
    /// noDefinida has no mapping of its own; both converters and CheckQualityObjects treat it, like
    /// any unknown value, as baja.
    /// </summary>
    public enum calidadJuego {noDefinida, baja, normal, alta };
    private GameObject qualityObject;

    void Awake()
    {
        instance = this;
        InicializaCalidadANDROID();
    }

    public calidadJuego GetCalidadJuego()
    {
        return CalidadQualityToEnum();
    }

    /// <summary>
    /// Returns the Unity index for a tier without reading or changing the current settings, e.g.
    /// normal gives 2.
    /// </summary>
    public int GetCalidadJuego(calidadJuego quality)
    {
        return CalidadEnumToQuality(quality);
    }

    /// <summary>
    /// Changes Unity's level but not calidadActiva, so CheckQualityObjects keeps using the tier
    /// chosen by the last InicializaCalidadANDROID call.
    /// </summary>
    public void SetCalidadJuego(calidadJuego calidad)
    {
        QualitySettings.SetQualityLevel(CalidadEnumToQuality(calidad));
	}

    public void SetQualityObject(GameObject qObj)
    {
        qualityObject = qObj;
    }

    /// <summary>
    /// qualityObject must have children named Q1, Q2 and Q3; if one is missing, Find returns null
    /// and reading gameObject throws.
    /// </summary>
    public void CheckQualityObjects()
    {
        // Q1 baja, Q2 normal, Q3 alta
        GameObject Q1 = qualityObject.transform.Find("Q1").gameObject;
        GameObject Q2 = qualityObject.transform.Find("Q2").gameObject;
        GameObject Q3 = qualityObject.transform.Find("Q3").gameObject;

        // All three are hidden first so that exactly one ends up active.
        Q1.SetActive(false);
        Q2.SetActive(false);
        Q3.SetActive(false);

        switch (calidadActiva)
        {
            case calidadJuego.baja:
                Q1.SetActive(true);
                break;

            case calidadJuego.normal:
                Q2.SetActive(true);
                break;

            case calidadJuego.alta:
                Q3.SetActive(true);
                break;

            default:
                Q1.SetActive(true);
                break;

        }
    }

    /// <summary>
    /// Index 0 is never produced; noDefinida falls through to 1.
    /// </summary>
    private int CalidadEnumToQuality(calidadJuego qual)
    {
        switch (qual)
		{
			case calidadJuego.baja:
				return 1;

			case calidadJuego.normal:
				return 2;

			case calidadJuego.alta:
				return 3;

			default:
				return 1;
        }
    }

    /// <summary>
    /// Reads Unity's current level rather than calidadActiva; levels 0 and above 3 map to baja.
    /// </summary>
    private calidadJuego CalidadQualityToEnum()
    {
        switch (QualitySettings.GetQualityLevel())
        {
            case 1:
                return calidadJuego.baja;

            case 2:
                return calidadJuego.normal;

            case 3:
                return calidadJuego.alta;

            default:
                return calidadJuego.baja;
        }

    }

    public void InicializaCalidadANDROID()
    {

        // Starting value, kept for any device that no branch below matches.
        calidadActiva = calidadJuego.baja;

        // Amazon models get alta unless they are one of the models listed below.
        if (SystemInfo.deviceModel.StartsWith("Amazon"))
        {
            calidadActiva = calidadJuego.alta;
            if (SystemInfo.deviceModel == "Amazon KFJWA" || SystemInfo.deviceModel == "Amazon KFJWI" || SystemInfo.deviceModel == "Amazon KFTT" || SystemInfo.deviceModel == "Amazon KFOT")
            {
                calidadActiva = calidadJuego.normal;
            }
            else if (SystemInfo.deviceModel == "Amazon Kindle Fire")
            {
                calidadActiva = calidadJuego.baja;
            }
        }
        else if (SystemInfo.deviceModel == "HTC HTC One mini")
        {
            calidadActiva = calidadJuego.alta;
        }
        else if (SystemInfo.deviceModel == "LGE LG-D855")
        {
            calidadActiva = calidadJuego.alta;
        }
        else
        {

            // Other devices need shader level 30 or more to rise above baja. With 4 or more cores
            // they get alta from 175 MB of graphics memory, otherwise normal. With exactly 2 cores
            // they need 256 MB for normal. For example, 4 cores and 150 MB give normal, and 3
            // cores give baja.
            if (SystemInfo.graphicsShaderLevel >= 30)
            {
                if (SystemInfo.processorCount >= 4)
                {
                    if (SystemInfo.graphicsMemorySize >= 175)
                    {
                        calidadActiva = calidadJuego.alta;
                    }
                    else if (SystemInfo.graphicsMemorySize >= 128)
                    {
                        calidadActiva = calidadJuego.normal;
                    }
                    else
                    {
                        calidadActiva = calidadJuego.normal;
                    }
                }
                else if (SystemInfo.processorCount == 2 && (SystemInfo.graphicsMemorySize >= 256))
                {
                    calidadActiva = calidadJuego.normal;
                }
            }
        }

        SetCalidadJuego(calidadActiva);

    }


}
