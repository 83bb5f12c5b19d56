/*
 * After Waiting_Time seconds from Start, logs a message and activates Enter along with its
 * children.
 */
using UnityEngine;
using System.Collections;

public class WaitForMenu : MonoBehaviour {
	
	
	public int Waiting_Time;
	public GameObject Enter;
	
	
	
	void Start () {

		StartCoroutine(WaitMenu());
	}
	
	
	
	IEnumerator WaitMenu(){
		
		yield return new WaitForSeconds(Waiting_Time);

		Debug.Log("It is activated!");
		Enter.SetActiveRecursively(true);
	}
}
