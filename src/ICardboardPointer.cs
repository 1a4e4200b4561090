using UnityEngine;

/*
 * Interface definition for a generic Cardboard pointer.
 *
 * Defines an interface to be implemented by any Cardboard pointer script.  Pointer scripts will be called
 * when the user's gaze intersects with a GameObject, and can implement custom behavior, e.g. displaying a
 * cursor on the selected object.  HandleGazeTrigger and visual feedback when gaze is over a clickable
 * object should also be incorporated into the pointer.
 */
public interface ICardboardPointer
{
  /*
   * Called by CardboardMain when it's ok to activate this pointer.
   */
  void OnGazeEnabled();
  
  /*
   * Called by CardboardMain when it's past time to activate this pointer. Maybe the user put the phone in the
   * Cardboard, or maybe rescanning the magnet opened up a dialog window.  Or for whatever reason, this pointer
   * should be turned off.
   */
  void OnGazeDisabled();

  /* 
   * Called when the user's look intersects with a GameObject.
   * 
   * Params:
   *   camera - The stereo camera that is generating the gaze
   *   targetObject - The object with which the gaze intersects
   *   intersectionPosition - The position of the gaze intersection in world space
   */
  void OnGazeStart(Camera camera, GameObject targetObject, Vector3 intersectionPosition);

  /*  
   * Called every frame the user is still looking at a valid GameObject.
   *
   * Params:
   *   camera - The stereo camera that is generating the gaze
   *   targetObject - The object with which the gaze intersects
   *   intersectionPosition - The position of the gaze intersection in world space
   */
  void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition);

  /*
   * Called when the user's look no longer intersects the same object it was intersecting last frame.
   *
   * Params:
   *   camera - The stereo camera that is generating the gaze
   *   targetObject - The object with which the gaze intersects
   */
  void OnGazeExit(Camera camera, GameObject targetObject);

  /* 
   * Called when the trigger (i.e. Cardboard button) was pressed this frame.
   *
   * Params:
   *   camera - The stereo camera that is generating the gaze
   */
  void OnGazeTriggerStart(Camera camera);

  /* 
   * Called when the trigger (i.e. Cardboard button) was released this frame.
   *
   * Params:
   *   camera - The stereo camera that is generating the gaze
   */
  void OnGazeTriggerEnd(Camera camera);
}
