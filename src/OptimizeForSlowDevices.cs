/*
 * Adjusts objects to the game's quality setting. On Start, each instance joins a static list and
 * applies the current quality to its own GameObject, which can restart or stop its Animation and
 * switch the object on or off. InitializeIfNeeded reads the quality from QualityManager.instance
 * only once. Every static helper calls it first, and SetQuality pushes a new quality to every
 * listed component.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptimizeForSlowDevices : MonoBehaviour {
	
	/// <summary>
	/// These statics outlive scene loads, so the quality is read from QualityManager only once per
	/// run; a destroyed object leaves the list.
	/// </summary>
	private static bool isInitialized = false;
	
	/// <summary>
	/// Cached quality. It stays baja until InitializeIfNeeded copies the value from QualityManager.
	/// </summary>
	private static QualityManager.calidadJuego quality = QualityManager.calidadJuego.baja;	
	
	public bool deactivateScreenOverlay;
	public bool stopAnimation;
	public bool deactivateInMinimumQuality;
	public bool activateInMinimumQuality;
	
	/// <summary>
	/// Holds every component that has run Start and has not been destroyed. The list is created on
	/// first initialization.
	/// </summary>
	private static List <OptimizeForSlowDevices> listOfComponents;
	
	void Start () {
		
		InitializeIfNeeded();
		
		listOfComponents.Add(this);
		
		ApplyQualityToObject();	
	}
	
	void Update () {
		
	}
	
	void OnDestroy () {
		
		// The null check covers a component destroyed before any initialization created the list.
		if (listOfComponents != null)
			listOfComponents.Remove(this);
	}
	
	private static void SetQuality(QualityManager.calidadJuego newQuality){
		
		InitializeIfNeeded();
		
		quality = newQuality;
		
		for (int i = 0; i < listOfComponents.Count; i++){
			
			listOfComponents[i].ApplyQualityToObject();						
		}
	}
	
	private static bool ScreenOverlayActiveInThisQuality(){
		
		InitializeIfNeeded();
		
		if (quality == QualityManager.calidadJuego.baja){
			
			return false;
		}
		
		if (quality == QualityManager.calidadJuego.normal){

			return false;
		}
		
		if (quality == QualityManager.calidadJuego.alta){

			return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// Animation runs only at alta or at any value beyond the three named ones. At baja and normal
	/// it is stopped.
	/// </summary>
	private static bool AnimationActiveInThisQuality(){
		
		InitializeIfNeeded();
		
		if (quality == QualityManager.calidadJuego.baja){

			return false;
		}
		
		if (quality == QualityManager.calidadJuego.normal){

			return false;
		}

		if (quality == QualityManager.calidadJuego.alta){
			
			return true;
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns true for baja and normal, and false for alta or any other value.
	/// </summary>
	private static bool HasToDeactivateForLowQuality(){
		
		InitializeIfNeeded();

		if (quality == QualityManager.calidadJuego.baja){
			
			return true;
		}
		if (quality == QualityManager.calidadJuego.normal){
			
			return true;
		}
		if (quality == QualityManager.calidadJuego.alta){
			
			return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// Both activation flags act on the same GameObject. If both are set, activateInMinimumQuality
	/// is applied last and wins. Example at normal: deactivateInMinimumQuality alone hides the
	/// object, while activateInMinimumQuality alone shows it.
	/// </summary>
	private void ApplyQualityToObject(){
		
		if (stopAnimation && GetComponent < Animation >())
		{
			if (AnimationActiveInThisQuality())
			{
				GetComponent<Animation>().Stop();
				// Calling Stop and then Play restarts the default clip from its beginning. A
				// missing clip makes clip.name throw.
				GetComponent<Animation>().Play(GetComponent<Animation>().clip.name);
			} 
			else
			{
				GetComponent<Animation>().Stop();
			}
		} 
		
		if (deactivateInMinimumQuality){
			
			gameObject.SetActive(!HasToDeactivateForLowQuality());
		}
		
		if (activateInMinimumQuality){
			
			gameObject.SetActive(HasToDeactivateForLowQuality());
		}
	}
	
	/// <summary>
	/// The body runs once per run because the static flag is never cleared. QualityManager.instance
	/// must exist when it runs.
	/// </summary>
	private static void InitializeIfNeeded(){
		
		if (!isInitialized){
			
			isInitialized = true;
			
			listOfComponents = new List<OptimizeForSlowDevices>();

			quality = QualityManager.instance.calidadActiva;

			// Only the low setting triggers the Android quality setup.
			if (quality == QualityManager.calidadJuego.baja)
			{
				QualityManager.instance.InicializaCalidadANDROID ();
			}
		}
	}
}
