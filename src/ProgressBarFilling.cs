/*
 * Animates a bar's value toward a target by a fixed step each physics tick once FillProgressBar
 * starts it.
 */
using UnityEngine;

public class ProgressBarFilling : MonoBehaviour {

	private bool fillNow;

	private UIProgressBar bar;
	private float from;
	private float to;
	private float speed;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void FixedUpdate () {
	
		if (fillNow == true) {
			// MoveTowards lands exactly on the target, so the equality check reliably ends the
			// fill.
			bar.value = Mathf.MoveTowards(bar.value, to, speed);
			if (bar.value == to) {
				fillNow = false;
			}
		}
	}

	public void FillProgressBar(UIProgressBar _bar, float _from, float _to, float _speed) {
		bar = _bar;
		bar.value = _from;
		
		from = _from;
		to = _to;
		speed = _speed;
		
		fillNow = true;
	}

}
