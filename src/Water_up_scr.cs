/*
 * Raises this object at speedUp_fl per second until its world y reaches the player's y. It then
 * calls f_player_deadRed on the player's GameController just once.
 */
using FalcoEngine;

public class Water_up_scr : MonoBehaviour
{
	public GameObject player_obj;
	public GameObject deadLine_obj;
	public float speedUp_fl;
	private float y_fl;
	private int rise_state_int;
	// Start is called before the first frame update
	private void Start()
	{
		rise_state_int = 0;
	}

	// Update is called once per frame
	private void Update()
	{
		if (rise_state_int == 0)
		{
			y_fl = gameObject.transform.position.y + Time.deltaTime * speedUp_fl;
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, y_fl, gameObject.transform.position.z);
			if (y_fl >= player_obj.transform.position.y)
			{
				rise_state_int = 1;
			}

		}

		// This runs in the same Update as the crossing, and setting state 2 stops both rising and
		// any repeat death call.
		if (rise_state_int == 1)
		{
			Debug.Log($"death:__{y_fl}");
			player_obj.GetComponent<GameController>().f_player_deadRed();
			rise_state_int = 2;
		}
	}

}
