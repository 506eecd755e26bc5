using UnityEngine;

public class TextActivation : MonoBehaviour {

    public GameObject Description;
	// Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// Keeps Description visible exactly while this object is enabled; a null Description is
    /// ignored.
    /// </summary>
    void OnEnable()
    {
        if (Description)
        {
            Description.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update () {
	}
    void OnDisable()
    {
        if (Description)
        {
            Description.SetActive(false);
        }
    }
}
