/*
 * Exposes a public method that switches this object's GameObject on.
 */
using UnityEngine;

public class ActiveObject : MonoBehaviour {

	public void Active_Object (){
		gameObject.active = true;
	}
}
