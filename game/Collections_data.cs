using UnityEngine;

public class Collections_data : MonoBehaviour
{
    /// <summary>
    /// Unity serializes public fields, so each collection item sets its number in the Inspector.
    /// </summary>
    public int Collect_Num;

    public AudioClip Sound_Collection;
}
