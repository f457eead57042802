using System;
using FalcoEngine;

public class TextInputTest : MonoBehaviour
{
	public TextInput textInput;
	public Text text;

	// Start is called before the first frame update
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		text.text = textInput.text;
		if (Input.GetKeyDown(ScanCode.RETURN))
			textInput.text = textInput.text.ToUpper();
	}
}
