using UnityEngine;

/// <summary>
/// Unity component holding only an int and an AudioClip, editable in the Inspector.
/// </summary>
public class Coin_data : MonoBehaviour
{
    public int Coins_Value;

    public AudioClip Sound_Coin;

    private void Start()
    {

    }

    private void Update()
    {

    }
}
