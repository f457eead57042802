using FalcoEngine;

public class Zone_scr : MonoBehaviour
{
	public GameObject pl;

	// Start is called before the first frame update
	public float dist;
	public GameObject zone_hide;
	public GameObject zone_unhide;
	private void Start()
	{
		zone_unhide.enabled = false;
	}

	// Update is called once per frame
	private void Update()
	{
		// Find the distance to the GameObject.
		float dist_t = Vector3.Distance(gameObject.transform.position, pl.transform.position);
		if (dist_t < dist)
		{
			zone_hide.enabled = false;
			zone_unhide.enabled = true;
		}
	}

}
