/*
 * Shows a tap prompt; the first mouse press or tap changes the label to LOADING and loads the Main
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstScreenTap : MonoBehaviour 
{
	public Text TapText;
	
	
    void Start()
    {
		TapText.text = "Tap to proceed";
    }
    void Update()
    {
		if(Input.GetMouseButtonDown(0))
		{
			TapText.text = "LOADING";
			Application.LoadLevel("Main");
		}
    }
}
