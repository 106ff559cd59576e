/*
 * Makes the object pulse: every 0.025 seconds the angle grows by 0.25, and sin(angle)/50 is added
 * to the x and y scale.
 */
using UnityEngine;

public class Lampeggia : MonoBehaviour {

	private float angolo;
	private float timer = 0.025f;

	void Update () {
		timer -= Time.deltaTime;
		if (timer < 0) {

			angolo += 0.25f;
			transform.localScale += new Vector3 (Mathf.Sin (angolo) / 50f, Mathf.Sin (angolo) / 50f, 0);

			timer = 0.025f;
		}
	}
}
