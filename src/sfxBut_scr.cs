/*
 * A menu button shows ready_ and hides stay_ while cursor_ is within dist_ of it, and does the
 * reverse otherwise. A left click while near calls f_set_sfx on pl_'s Menu_scr when its_musik_but
 * is 0, or f_set_musik when it is 1.
 */
using FalcoEngine;

public class sfxBut_scr : MonoBehaviour
{
	public GameObject stay_;

	public GameObject ready_;

	public GameObject cursor_;

	public float dist_;
	// Start is called before the first frame update

	public GameObject pl_;
	public int its_musik_but;

	private void Start()
	{
		f_stay();
	}

	// Update is called once per frame
	private void Update()
	{
		float dist = Vector3.Distance(gameObject.transform.position, cursor_.transform.position);
		if (dist < dist_)
		{
			f_ready();
			if(its_musik_but == 0)
				if (Input.GetMouseButtonDown(0))
				{
					pl_.GetComponent<Menu_scr>().f_set_sfx();
				}
			if (its_musik_but == 1)
				if (Input.GetMouseButtonDown(0))
				{
				    pl_.GetComponent<Menu_scr>().f_set_musik();
				}
		}
		// At a distance of exactly dist_, neither branch runs, so the button keeps its last look.
		if (dist > dist_) {
			f_stay();
		}
	}


	public void f_stay()
	{
		stay_.enabled = true;
		ready_.enabled = false;

	}
	public void f_ready()
	{
		stay_.enabled = false;
		ready_.enabled = true;
	}
}
