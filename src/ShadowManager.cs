using UnityEngine;

/// <summary>
/// Holds scene references to the shadow objects for each role, reachable through instance.
/// </summary>
public class ShadowManager : MonoBehaviour {
    public static ShadowManager instance;

    public GameObject goalkeeperShadows;
    public GameObject shooterShadows;
    public GameObject barrierShadows;
    
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
