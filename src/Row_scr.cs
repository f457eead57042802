/*
 * Moves this object back and forth along its local z axis between start_point and end_point at
 * speed_ units per second, in physics steps. status_ 1 moves it forward and status_ 2 moves it
 * back. Each time it passes an end, it snaps onto that end, flips direction and calls sfx_platform
 * on pl_'s GameController.
 */
using FalcoEngine;

public class Row_scr : MonoBehaviour
{
	public float start_point;
	public float end_point;
	public float speed_;
	public float delta_;
	public float d_timer_;
	public int  status_;
	public GameObject pl_;
	// Start is called before the first frame update
	private void Start()
	{
		status_ = 1;
		d_timer_ = 0;
	}

	// Update is called once per frame
	private void FixedUpdate()
	{
		if (status_ == 1)
		{
		    if ( gameObject.transform.localPosition.z < end_point)
	        {
				delta_ = gameObject.transform.localPosition.z + Time.deltaTime * speed_;
			    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, delta_);
			}
		    if (gameObject.transform.localPosition.z > end_point)
		    {
			    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y,end_point);
			    status_ = 2;
			    pl_.GetComponent<GameController>().sfx_platform();
		    }
		}
		// This check follows the switch to 2 in the same step, so the return trip begins at once.
		// For example, speed_ 2 with a 0.02 step moves it 0.04 per step.
		if (status_ == 2)
		{
			if (gameObject.transform.localPosition.z > start_point)
			{
				delta_ = gameObject.transform.localPosition.z - Time.deltaTime * speed_;
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, delta_);
			}
			if (gameObject.transform.localPosition.z <= start_point)
			{
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y,start_point);
				status_ = 1;
				pl_.GetComponent<GameController>().sfx_platform();
			}
		}
	}
}
