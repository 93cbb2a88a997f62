/*
 * Logs Enhance InGameStat events labelled by PlaceHolder: GameStarted on Start, and GameEnded when
 * end is called.
 */
using UnityEngine;

public class inGameStat : MonoBehaviour
{
	public string PlaceHolder;

	private void Start()
	{
		Enhance.LogEvent("InGameStat", this.PlaceHolder, "GameStarted");
	}

	private void Update()
	{
	}

	public void end()
	{
		Enhance.LogEvent("InGameStat", this.PlaceHolder, "GameEnded");
	}
}
