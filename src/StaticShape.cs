/*
 * Serializable record of a placed prefab. Clone loads it from Resources under Prefabs/ plus
 * prefabPath and places it with the stored position, rotation and scale; it does nothing when the
 * load fails.
 */
using UnityEngine;

[System.Serializable]
public class StaticShape {

	[SerializeField]
	public string				prefabPath;
	[SerializeField]
	public Vector3			    position;
	[SerializeField]
	public Quaternion			rotation;
	[SerializeField]
	public Vector3			    scale;

	public void Clone() {
		Object prefab = Resources.Load("Prefabs/" + prefabPath);
		if (prefab != null) {
			GameObject obj = (GameObject) Object.Instantiate(prefab);
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.transform.localScale = scale;
		}
	}
}
