/*
 * Moves background layers on x by how far this object moved since the last frame, scaled by each
 * layer's depth.
 */
using UnityEngine;

public class Parallaxing : MonoBehaviour {
    public Transform[] backgrounds;
    private float[] parallaxScales;
    public float smoothing;
    private Vector3 previousCameraPostion;
	// Use this for initialization
	void Start () {
        previousCameraPostion = transform.position;

        parallaxScales = new float[backgrounds.Length];
        for(int i=0; i<parallaxScales.Length; i++)
        {
            // The scale is the negated z, so a layer at z -10 gets a scale of 10.
            parallaxScales[i] = backgrounds[i].position.z * -1;
        }
    }
	
	// Update is called once per frame
	void LateUpdate () {
		for(int i=0; i < backgrounds.Length; i++)
        {
            // If the camera moves +2 on x and the scale is 10 with smoothing 5, the layer moves by
            // -2 × 2 = -4 on x; y and z stay as they are.
            Vector3 parallax = (previousCameraPostion - transform.position) * (parallaxScales[i]/smoothing);
            backgrounds[i].position = new Vector3(backgrounds[i].position.x + parallax.x, backgrounds[i].position.y, backgrounds[i].position.z);

        }
        previousCameraPostion = transform.position;
	}
}
