/*
 * Moves a door between an open and a closed pose, each made of local rotation, position and scale.
 * Awake finds the player by name and snaps the door to the pose that matches open. While unlocked,
 * the door toggles each time that object enters its trigger. OpenClose flips open and either
 * restarts the SlideDoor coroutine or, for a double door, passes the call to its children and
 * their descendants, which then slide themselves.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public enum OpenDirection
{
    x = 0,
    y = 1,
    z = 2
}

[Serializable]
public enum OpenStyle
{
    Automatic = 0,
    KeyPress = 1
}

[Serializable]
public enum doorType
{
    SIMPLE = 0,
    AUTOMATIC = 1,
    DOUBLE_AUTOMATIC = 2
}

[Serializable]
[RequireComponent(typeof(Animation))]
public class OpenCloseDoorScript : MonoBehaviour
{
    public OpenDirection openDirection;

    public OpenStyle openStyle;

    public doorType typeOfDoor;

    public GameObject PLayer;

    public bool open;

    public float smooth;

    public float DoorOpenAngle;

    public float DoorCloseAngle;

    public bool unlocked;

    public Vector3 openRot;

    public Vector3 OpenPos;

    public Vector3 openPos;

    public Vector3 OpenScale;

    public Vector3 closeRot;

    public Vector3 ClosePos;

    public Vector3 closePos;

    public Vector3 CloseScale;

    public virtual void Awake()
    {
        PLayer = GameObject.Find("C0100001");
        // The pose is set at once, with no blend, so the door starts at rest.
        if(open) {
            transform.localEulerAngles = openRot;
            transform.localPosition = openPos;
            transform.localScale = OpenScale;
        } else {
            transform.localEulerAngles = closeRot;
            transform.localPosition = closePos;
            transform.localScale = CloseScale;
        }
    }

    public virtual void OnTriggerEnter(Collider c)
    {
        if(unlocked && c.gameObject == PLayer) OpenClose();
    }

    public virtual void OpenClose()
    {
        open = !open;
        if(typeOfDoor == doorType.SIMPLE || typeOfDoor == doorType.AUTOMATIC) {
            // Stops a slide still running, so two coroutines never pull the door toward opposite
            // poses.
            StopAllCoroutines();
            // The string must match the coroutine's method name exactly.
            StartCoroutine("SlideDoor");
        } else if(typeOfDoor == doorType.DOUBLE_AUTOMATIC) {
            // Only the leaves: this door's own OpenClose must not be reached again.
            foreach(Transform leaf in transform) leaf.BroadcastMessage("OpenClose", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual System.Collections.IEnumerator SlideDoor()
    {
        // The target is read once, so a later toggle relies on the restart in OpenClose.
        var wantedRot = open ? openRot : closeRot;
        var wantedPos = open ? openPos : closePos;
        var wantedScale = open ? OpenScale : CloseScale;
        // The blend goes on until scale, position and rotation have all reached the wanted pose.
        while(Vector3.Angle(transform.localScale, wantedScale) > 0.1f || Vector3.Distance(transform.localPosition, wantedPos) > 0.01f || Quaternion.Angle(transform.localRotation, Quaternion.Euler(wantedRot)) > 0.1f) {
            // The fraction is deltaTime × 2.5 × smooth: at 60 fps with smooth 1 that is about
            // 0.042, so each frame closes about 4% of the remaining gap. With smooth 0 nothing
            // moves.
            transform.localScale = Vector3.Lerp(transform.localScale, wantedScale, Time.deltaTime * 2.5f * smooth);
            transform.localPosition = Vector3.Lerp(transform.localPosition, wantedPos, Time.deltaTime * 2.5f * smooth);
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(wantedRot), Time.deltaTime * 2.5f * smooth);
            // Resumes on the next frame.
            yield return null;
        }
    }
}
