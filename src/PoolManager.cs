using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out inactive copies of the Dot and Circle prefabs, making one when none is free, and takes
/// them all back before each new game.
/// </summary>
public class PoolManager : MonoBehaviour
{
	public static PoolManager Instance;

	public GameObject Dot;
	public GameObject Circle;
	private Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>> ();

	private void Awake ()
	{
		Instance = this;
	}

	private void OnEnable ()
	{
		EventManager.EventBeforePlay += new EventManager.ThisDelegate (TakeBackAll);
	}

	private void OnDisable ()
	{
		EventManager.EventBeforePlay -= new EventManager.ThisDelegate (TakeBackAll);
	}

	public GameObject GetPooledObj (string objName)
	{
		return GetFreeCopy (Dot);
	}

	public GameObject GetPooledObjCircle (string objName)
	{
		return GetFreeCopy (Circle);
	}

	GameObject GetFreeCopy (GameObject prefab)
	{
		if (!pools.ContainsKey (prefab)) {
			pools [prefab] = new List<GameObject> ();
		}
		foreach (GameObject obj in pools[prefab]) {
			if (!obj.activeSelf) {
				return obj;
			}
		}
		GameObject copy = (GameObject)Instantiate (prefab);
		pools [prefab].Add (copy);
		return copy;
	}

	// A taken-back dart gets its children as the prefab has them, so its line shows only once stuck again.
	void TakeBackAll ()
	{
		foreach (KeyValuePair<GameObject, List<GameObject>> pool in pools) {
			foreach (GameObject obj in pool.Value) {
				obj.SetActive (false);
				obj.transform.SetParent (transform);
				for (int i = 0; i < obj.transform.childCount; i++) {
					obj.transform.GetChild (i).gameObject.SetActive (pool.Key.transform.GetChild (i).gameObject.activeSelf);
				}
			}
		}
	}
}
