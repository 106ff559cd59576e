/*
 * Makes a Text blink by moving its alpha between about 0.5 and 1 at 0.75 per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class lampeggio : MonoBehaviour {

	private bool alfa = false;

	private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		// While alfa is true the alpha falls; the flag flips at 0.5 and again at 1.
		if (alfa) {
			Text t = GetComponent<Text> ();
			t.color -= new Color (0, 0, 0, 0.75f * Time.deltaTime);
			if (GetComponent<Text> ().color.a <= (0.5)) {
				alfa = false;
			}
		} else if (!alfa) {
			Text t = GetComponent<Text> ();
			t.color += new Color (0, 0, 0, 0.75f * Time.deltaTime);
			if (GetComponent<Text> ().color.a >= 1) {
				alfa = true;
			}
		}
		
	}
}
