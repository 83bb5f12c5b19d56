/*
 * Plays a random footstep clip while the character controller is grounded and moving faster than
 * 0.3, waiting nextFoot seconds between steps.
 */
using UnityEngine;
using System.Collections;

public class Footsteps : MonoBehaviour {
	
    public AudioClip[] footsteps;
    public float nextFoot;
	

    IEnumerator Start () {
		
        CharacterController controller = GetComponent<CharacterController>();
        while (true) {
            if (controller.isGrounded && controller.velocity.magnitude > 0.3f) {
                // With integer arguments, Random.Range excludes the maximum, so the index runs
                // from 0 to Length minus 1.
                audio.PlayOneShot(footsteps[Random.Range(0,footsteps.Length)]);
                yield return new WaitForSeconds(nextFoot);
            } else {
                yield return 0;
            }
        }
    }
}
