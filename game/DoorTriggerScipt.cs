/*
 * Shows the code text mesh while the object found by name in Awake stays inside this trigger, and
 * hides it when that object leaves.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DoorTriggerScipt : MonoBehaviour
{
    public TextMesh CodeField;

    public GameObject Plane;

    public GameObject PLayer;

    public virtual void Awake()
    {
        PLayer = GameObject.Find("C0100001");
    }

    public virtual void OnTriggerEnter(Collider c)
    {
        // Any other collider is ignored, so only that one object shows the code.
        if(c.gameObject == PLayer) CodeField.renderer.enabled = true;
    }

    public virtual void OnTriggerExit(Collider c)
    {
        if(c.gameObject == PLayer) CodeField.renderer.enabled = false;
    }
}
