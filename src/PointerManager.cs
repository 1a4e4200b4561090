/*
 * Drives dwell-to-click buttons. Each frame a ray is cast from the camera through the pointer
 * object. When it lands on an object tagged UIButton that has a UIButton component, that button is
 * focused and a countdown coroutine starts. If the pointer stays until the countdown ends, the
 * button's action fires; leaving earlier stops the countdown and unfocuses the button. Update
 * records the current hit, CheckUIButton compares it with the previous frame's hit that LateUpdate
 * saved, and FocusTime and UITimer cancel each other through flgFocusTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PointerManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static PointerManager instance;
    public Sprite pointerSprite;
    public GameObject pointerObject;
    public GameObject timerCanvas;
    private RaycastHit pointerHit;
    private GameObject pointerHitGameObject = null;

    public enum ePointerCollision
    {
        Null,
        Button
    }

    /// <summary>
    /// While actionInProgress is true, CheckUIButton ignores new buttons entirely; actionLocked
    /// only keeps the countdown from starting, and the button still gets focus.
    /// </summary>
    public bool actionInProgress = false;
    public bool actionLocked = false;

    private Ray pointerRay;


    /// <summary>
    /// These are copied from the actual values in LateUpdate, so during Update they hold the
    /// previous frame's hit.
    /// </summary>
    string oldCollisionName = string.Empty;
    string actualCollisionName = string.Empty;

    ePointerCollision oldCollision;
    ePointerCollision actualCollision;

    /// <summary>
    /// Shared cancel flag: FocusTime sets it, StopFocusTime or a fired action clears it, and
    /// UITimer polls it on every tick.
    /// </summary>
    bool flgFocusTime = false;
    Image timerImage;

    Coroutine cFocusTime;

    UIButton oldUIComponent = null;
    UIButton actualUIComponent = null;

    WaitForSeconds wfsDebug = new WaitForSeconds(1);
    WaitForSeconds wfsUITimer = new WaitForSeconds(0.01f);

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // This initial downward ray is replaced on the first Update.
        pointerRay = new Ray(pointerObject.transform.position, Vector3.up * -1.0f);
        // Expects a child named Timer with an Image, whose fill shows the remaining time.
        timerImage = timerCanvas.transform.Find("Timer").gameObject.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Casting away from the camera through the pointer finds whatever the pointer is drawn
        // over, up to 10 units beyond it.
        Vector3 direction = pointerObject.transform.position - Camera.main.transform.position;

        pointerRay = new Ray(pointerObject.transform.position, direction);

        Debug.DrawRay(pointerObject.transform.position, direction * 10, Color.cyan);

        if (Physics.Raycast(pointerRay, out pointerHit, 10))
        {
            pointerHitGameObject = pointerHit.collider.gameObject;

            switch (pointerHitGameObject.tag)
            {
                case "UIButton":
                    actualCollision = ePointerCollision.Button;
                    actualCollisionName = pointerHit.collider.gameObject.name;

                    CheckUIButton();

                    break;
                // Hitting an object with any other tag is handled the same as hitting nothing.
                default:
                    actualCollision = ePointerCollision.Null;
                    actualCollisionName = string.Empty;
                    StopFocusTime();
                    break;
            }
        }
        else
        {
            actualCollision = ePointerCollision.Null;
            actualCollisionName = string.Empty;
            StopFocusTime();
        }
    }

    private void LateUpdate()
    {
        oldCollision = actualCollision;
        oldCollisionName = actualCollisionName;
    }

    public string GetButtonName()
    {
        return actualCollisionName;
    }

    public GameObject GetButtonGameObject()
    {
        return pointerHitGameObject;
    }

    private void CheckUIButton()
    {
        if (actionInProgress)
            return;

        if (pointerHitGameObject.GetComponent<UIButton>() == null)
        {
            return;
        }
        actualUIComponent = pointerHitGameObject.GetComponent<UIButton>();

        // The same name as last frame means the pointer is still on the focused button, so its
        // running countdown is left alone. A miss frame empties the name, so returning to that
        // button starts the countdown over.
        if (oldCollisionName == actualCollisionName)
            return;

        

        // The old button is unfocused before the new one gets focus; after a miss frame this is
        // skipped, because StopFocusTime already ran on that frame.
        if (oldCollision != ePointerCollision.Null && oldUIComponent != null)
        {
            oldUIComponent.UnFocus();
            StopFocusTime();
        }
            

        actualUIComponent.Focus();

        if(actionLocked==false)
            cFocusTime = StartCoroutine(FocusTime());

        oldUIComponent = actualUIComponent;
    }

    public void ApagarTimer()
    {
        timerCanvas.SetActive(false);
    }

    public void EncenderTimer()
    {
        timerCanvas.SetActive(true);
    }

    public void ForzarEncendidoPuntero()
    {
        pointerObject.SetActive(true);
    }

    /// <summary>
    /// Clears the flag and stops the running countdown, so that it can't act for the next button;
    /// its timer notices the flag on its next tick and hides itself.
    /// </summary>
    private void StopFocusTime()
    {
        flgFocusTime = false;
        if (cFocusTime != null)
            StopCoroutine(cFocusTime);
        if (oldUIComponent != null)
            oldUIComponent.UnFocus();
    }

    /// <summary>
    /// Buttons marked needsShortWait fire after a 0.2 countdown, all others after 0.6.
    /// </summary>
    private float GetButtonWaitTime()
    {
        if (actualUIComponent.needsShortWait)
            return 0.2f;

        return 0.6f;
    }

    private IEnumerator FocusTime()
    {
        flgFocusTime = true;

        // Waits for the whole countdown; UITimer returns early if the flag is cleared.
        yield return StartCoroutine(UITimer(GetButtonWaitTime()));

        // StopFocusTime cleared the flag during the wait, meaning the pointer left before time ran
        // out.
        if (flgFocusTime == false)
        {
            StopCoroutine(cFocusTime);
            yield break;
        }

        actualUIComponent.ButtonAction();
        flgFocusTime = false;
    }

    private IEnumerator UITimer(float timeToWait)
    {        
        timerCanvas.SetActive(true);

        // t drops by 0.01 per tick. With 0.6 that takes 60 ticks, and the fill goes from 1.0 down
        // to about 0.02. Each tick waits at least 0.01 s and resumes on a frame, so the real
        // duration grows with frame time.
        float t = timeToWait;
        while (t > 0.0f)
        {
            if(flgFocusTime==false)
            {
                timerCanvas.SetActive(false);
                yield break;
            }

            timerImage.fillAmount = Mathf.Clamp01(t/timeToWait);
            yield return wfsUITimer;
            t -= 0.01f;
        }

        
        timerCanvas.SetActive(false);
    }
}
