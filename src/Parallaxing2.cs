using UnityEngine;

public class Parallaxing2 : MonoBehaviour 
{

	public Transform[] backgrounds;				// Array of all the back and foregrounds to be parallaxed
	private float[] parallaxScales;				// The proportion of the cameras movementto move the backgrounds by



	public float smoothing;				

	private Vector3 previousCameraPostion;		// The position of the camera in the previous frame


	void Start ()
	{
		// set up the previous frame
		previousCameraPostion = transform.position;

		// assigning corresponding parallexScale
		parallaxScales = new float[backgrounds.Length];
		for (int i =0; i < parallaxScales.Length; i++)
		{
			parallaxScales [i] = backgrounds [i].position.z * -1;
		}

	}

	void LateUpdate ()
	{
		

		// for each background
		for (int i = 0; i < backgrounds.Length; i++)
		{
			// the parallax is the opposite of the cameras movement because the backgrounds is the further away
			Vector3 parallax = (previousCameraPostion - transform.position) * (parallaxScales[i]/smoothing);
			// set a target position which is the current position plus the parallax
			backgrounds [i].position = new Vector3(backgrounds[i].position.x + parallax.x,backgrounds[i].position.y + parallax.y,backgrounds[i].position.z);
		}

		// set the previousCameraPosition to be current position
		previousCameraPostion = transform.position;
	}





}
