/*
 * Takes a pooled coin, moves it to the given position and activates it.
 */
using UnityEngine;

public class CoinGenerator : MonoBehaviour {

	public ObjectPooler coinPool;

	public void SpawnCoins (Vector3 startPosition)
	{
		GameObject coin = coinPool.GetPooledObject ();
		coin.transform.position = startPosition;
		coin.SetActive (true);
	}
}
