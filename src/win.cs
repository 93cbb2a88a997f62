using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class win : MonoBehaviour {

	public string levelToLoad;
	public float waitToMove;

	// Use this for initialization
	void Start () {

		StartCoroutine ("Win");

	}

	// Update is called once per frame
	void Update () {

	}


	public IEnumerator Win(){


		yield return new WaitForSeconds (waitToMove);

		SceneManager.LoadScene (levelToLoad);

	}
}
