/*
 * Builds an endless run of platforms. Whenever this generator falls behind generationpoint on x,
 * it advances half a random platform's width plus a random gap, picks a height clamped between its
 * start height and maxHeightpoint, and activates a pooled platform there. It then rolls percentage
 * chances for coins, a spike, fire and a power-up, and advances another half width so it sits at
 * the new platform's right edge. blast, explode and shoot activate pooled effects near the player;
 * HurtPlayer4 and HurtPlayer5 call the first two.
 */
using UnityEngine;

public class PlatformGenerator : MonoBehaviour
{

	public GameObject theplatform;

	public Transform generationpoint;
	public float distancebetween;

	private float platformWidth;

	public float distanceBetweenMin;
	public float distanceBetweenMax;

	public PlayerControlsRun theplayer;

	public ObjectPooler[] theObjectPools;

	private int platformSelector;

	private float[] platformwidths;

	private CoinGenerator thecoinGenerator;


	public float randomCointhreshold;

	public float randomSpikethreshold;
	public float randomFirethreshold;


	public ObjectPooler spikepool;
	public ObjectPooler firepool;

	public float powerupHEight;

	public ObjectPooler poweruppool;
	public float powerupthreshold;

	public ObjectPooler blastpool;
	public ObjectPooler explodepool;
	public ObjectPooler shootpool;



	private float miniHeight;


	public Transform maxHeightpoint;
	private float maxHeight;

	public float maxHeightChange;
	private float heightChange;

	public LevelManager2 theLeveManager;
	// Use this for initialization
	void Start () 
	{



		theplayer = FindObjectOfType<PlayerControlsRun> ();
		thecoinGenerator = FindObjectOfType<CoinGenerator> ();
		theLeveManager = FindObjectOfType<LevelManager2> ();

		// One width per pool, read from the pooled prefab's BoxCollider2D size.x, so
		// platformwidths[i] matches pool i and every pooled prefab needs that collider.
		platformwidths = new float[theObjectPools.Length];

		for(int i =0; i < theObjectPools.Length; i++)
		{
			platformwidths[i] = theObjectPools[i].pooledObject.GetComponent<BoxCollider2D>().size.x;
			// miniHeight is the generator's starting y and maxHeight is the y of maxHeightpoint;
			// together they bound every later platform height.
			miniHeight = transform.position.y;

			maxHeight = maxHeightpoint.position.y;
		}
	}

	// Update is called once per frame
	void Update () {

		// At most one platform is placed per frame; if the generator lags far behind, catching up
		// takes several frames.
		if (transform.position.x <generationpoint.position.x)
		{
			distancebetween = Random.Range (distanceBetweenMin, distanceBetweenMax);

			// The integer Random.Range excludes its maximum, so the index is always 0 to Length-1.
			platformSelector = Random.Range (0, theObjectPools.Length);

			// Shifts the height by up to maxHeightChange either way; for example, y 2 with change
			// 3 gives roughly -1 to 5 before clamping.
			heightChange = transform.position.y + Random.Range (maxHeightChange, -maxHeightChange);

			if(heightChange > maxHeight)
			{
				heightChange = maxHeight;
			}
			else if(heightChange < miniHeight)
			{
				heightChange = miniHeight;
			}

			// First half step: width 6 and gap 2 move x from 10 to 10 + 3 + 2 = 15, the new
			// centre, leaving a 2-unit gap from the old right edge at 10 to the new left edge at
			// 12.
			transform.position = new Vector3 (transform.position.x + (platformwidths[platformSelector]/2) +distancebetween,heightChange,transform.position.z);


			GameObject newplatform = theObjectPools[platformSelector].GetPooledObject();

			// Positioned before SetActive so the object first appears at its new spot.
			newplatform.transform.position = transform.position;
			newplatform.SetActive(true);

			// Each threshold is a percent chance from its own roll, so several items can land on
			// one platform.
			if (Random.Range(0f,100f) < randomCointhreshold){

				// Coins go at the platform's x, at a random y from 2 above the platform up to 23.
				thecoinGenerator.SpawnCoins (new Vector3 (transform.position.x, Random.Range (transform.position.y + 2, 23), transform.position.z));
			}

			if (Random.Range(0f,100f) < randomSpikethreshold){

				GameObject newSpike = spikepool.GetPooledObject();
				// Keeps the spike at least 1 unit inside each edge: width 6 gives an x offset from
				// -2 to 2, placed 1 unit above the platform centre.
				float spikeXPosition = Random.Range (-platformwidths[platformSelector]/2 +1, platformwidths[platformSelector]/2 -1);

				Vector3 spikePosition = new Vector3 (spikeXPosition,1f,0f);
				newSpike.transform.position = transform.position + spikePosition;
				newSpike.transform.rotation = transform.rotation;
				newSpike.SetActive (true);
			}




			if (Random.Range(0f,100f) < randomFirethreshold){

				GameObject newFire = firepool.GetPooledObject();
				// Same placement rule as spikes but with its own roll, so a spike and fire can
				// overlap.
				float fireXPosition = Random.Range (-platformwidths[platformSelector]/2 +1, platformwidths[platformSelector]/2 -1);

				Vector3 firePosition = new Vector3 (fireXPosition,1f,0f);
				newFire.transform.position = transform.position + firePosition;
				newFire.transform.rotation = transform.rotation;
				newFire.SetActive (true);
			}







			if (Random.Range(0f,100f) < powerupthreshold){

				GameObject newPowerUp = poweruppool.GetPooledObject();

				// Placed distancebetween/2 right of the platform centre and between 2 and
				// powerupHEight above it.
				newPowerUp.transform.position = transform.position + new Vector3(distancebetween/2,Random.Range(2f,powerupHEight),0f);
				newPowerUp.transform.rotation = transform.rotation;
				newPowerUp.SetActive(true);

			}


			// Second half step to the right edge (15 + 3 = 18 in the example), so the next gap is
			// measured from there.
			transform.position = new Vector3 (transform.position.x + (platformwidths[platformSelector]  / 2), transform.position.y, transform.position.z);




		}
	}

	public void blast()
	{
		GameObject blast = blastpool.GetPooledObject ();
		blast.transform.position = theplayer.transform.position;
		blast.SetActive (true);
	
	}

	public void explode()
	{
		GameObject explode = explodepool.GetPooledObject ();
		// The explode effect appears 1 unit to the player's right on x.
		explode.transform.position = theplayer.transform.position + new Vector3(1f,0f,0f);
		explode.SetActive (true);

	}

	public void shoot()
	{
		GameObject shoot = shootpool.GetPooledObject ();
		// The shot starts at the player's teerposition transform, not at the player's centre.
		shoot.transform.position = theplayer.teerposition.position;
		shoot.SetActive (true);

	}
}
