using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class L1 : MonoBehaviour
{
    public string Mode;
    public string Level;
    
    // Start is called before the first frame update
    void Start()
    {
        // Logs the inspector-set Mode and Level once per scene load.
        Enhance.LogEvent("GameMode", Mode, Level);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void update()
    {
        // The market scheme needs a store app on the device to handle it.
        Application.OpenURL("market://details?id=com.norrolin.ram");
    }
}
