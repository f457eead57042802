using FalcoEngine;

public class redSquad_scr : MonoBehaviour
{
	public GameObject player_;

	public int is_dead_;

	public float min_value_y;

	public float max_value_y;

	private float cur_value_y;
	// Start is called before the first frame update

	public float dist_ = 3;
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		cur_value_y = gameObject.transform.position.y;

		Debug.Log($"exY: {cur_value_y}" + $"plY: {player_.transform.position.y}");
		float dist = Vector3.Distance(gameObject.transform.position, player_.transform.position);
		if (dist < dist_)
		{
			if (cur_value_y >= player_.transform.position.y - 1)
			{
				if (cur_value_y <= player_.transform.position.y + 2)
				{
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
		if (dist > dist_)
		{
			if (player_.GetComponent<FirstPersonController>().inDamageZone_ == 1) {
				player_.GetComponent<FirstPersonController>().inDamageZone_ = 0;
				Debug.Log("exit_damageZone = 0: " + dist);

			}

		}
	}


}
