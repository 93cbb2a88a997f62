using UnityEngine;
using UnityEngine.UI;

public class debug : MonoBehaviour
{
    public Text txt2;
    [SerializeField]
    private bool debuger = true;

    // Use this for initialization
    void Start()
    {
        if (!debuger)
        {
            txt2.text = string.Empty;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (debuger)
        {
            // Shows the saved "zedo" value each frame; with debuger off the text is blanked once
            // at start.
            txt2.text = string.Empty + PlayerPrefs.GetInt("zedo");
        }
    }
}
