/*
 * Fetches an integer from a web endpoint at start and loads the updatepage scene once the fetched
 * value is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class updateTrigger : MonoBehaviour
{
    public int update;
    private string getURL = "http://lanrevik.in/games/update/adventurehanuman/update1.php";
    IEnumerator GetTheText()
    {

        WWW www = new WWW(getURL);
        yield return www;
        // Non-numeric text makes Parse throw, leaving update at 0.
        update = int.Parse(www.text);

    }
    void Start()
    {
        StartCoroutine(GetTheText());
    }

    // Update is called once per frame
    void Update()
    {


        if (update == 1)
        {
            SceneManager.LoadScene("updatepage");
        }

    }
}
