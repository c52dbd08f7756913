/*
 * Marks a level object, with an id, for SaveGameManager.
 */
using UnityEngine;

public class RestorebleObject : MonoBehaviour 
{
    public int id;

	void Awake () 
    {
	
	}
}
