/*
 * Destroys its game object timeOut seconds after Awake, first detaching its children when
 * detachChildren is set so they survive.
 */
using UnityEngine;

[System.Serializable] public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	public virtual void Awake ()
	{
		Invoke ("DestroyNow", timeOut);
	}
	
	public virtual void DestroyNow ()
	{
		if (detachChildren) {
			transform.DetachChildren ();
		}
		DestroyObject (gameObject);
	}
}
