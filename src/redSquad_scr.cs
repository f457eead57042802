using FalcoEngine;

public class redSquad_scr : MonoBehaviour
{
	public GameObject player_;

	public int is_dead_;

	public float min_value_y;

	public float max_value_y;

	private float cur_value_y;

	// 1 while the player is near and at this square's height: only this square then clears the flag.
	private int in_zone_;
	// Start is called before the first frame update

	public float dist_ = 3;
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		cur_value_y = gameObject.transform.position.y;
		int was_in_zone = in_zone_;
		in_zone_ = 0;

		Debug.Log($"exY: {cur_value_y}" + $"plY: {player_.transform.position.y}");
		float dist = Vector3.Distance(gameObject.transform.position, player_.transform.position);
		if (dist < dist_)
		{
			if (cur_value_y >= player_.transform.position.y - 1)
			{
				if (cur_value_y <= player_.transform.position.y + 2)
				{
					in_zone_ = 1;
					if (player_.GetComponent<FirstPersonController>().inDamageZone_ != 1)
					{
						player_.GetComponent<FirstPersonController>().inDamageZone_ = 1;
					}
					if (player_.GetComponent<FirstPersonController>().inDamageZone_ == 1)
					{
						player_.GetComponent<FirstPersonController>().inDamageZone_ = 1;
					}
				}
			}
		}
		if (was_in_zone == 1 && in_zone_ == 0)
		{
			if (player_.GetComponent<FirstPersonController>().inDamageZone_ == 1) {
				player_.GetComponent<FirstPersonController>().inDamageZone_ = 0;
				Debug.Log("exit_damageZone = 0: " + dist);

			}

		}
	}


}
