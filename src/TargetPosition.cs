/*
 * Watches whether a target, by default the game controller's cargo, is within estimate of this
 * object on both x and y. The trigger flag makes it raise OnTarget once on entering and
 * OnDropTarget once on leaving, not on every frame.
 */
using UnityEngine;

public class TargetPosition : MonoBehaviour {

	public static string eOnTarget = "OnTarget";
	public static string eOnDropTarget = "OnDropTarget";

	public float		  estimate = 0.2f;
	public Transform	  target;
	private bool          trigger;
	private Transform	  myTransform;

	// Use this for initialization
	void Start () {
		myTransform = transform;
	}

	// Update is called once per frame
	void Update () {
		if (target == null) {
			if (Singleton<GameController>.instance == null) return;
			GameObject cargo = Singleton<GameController>.instance.cargo;
			if (cargo != null) {
				target = cargo.transform;
			}
			else {
				return;
			}
		}
		Vector3 pos = target.position - myTransform.position;
		// Both axes must be inside the range: with estimate 0.2, an offset of (0.1, 0.3) still
		// counts as outside.
		if (Mathf.Abs(pos.x) < estimate && Mathf.Abs(pos.y) < estimate && trigger == false) {
			EventManager.SetEvent(eOnTarget);
			trigger = true;
		}
		if ((Mathf.Abs(pos.x) >= estimate || Mathf.Abs(pos.y) >= estimate) && trigger == true) {
		    trigger = false;
			EventManager.SetEvent(eOnDropTarget);
		}
	}
}
