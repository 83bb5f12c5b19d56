/*
 * Plays _Sound once, on the first frame the object tagged Player comes within _Distant units;
 * _flag then keeps it from replaying when the player stays near or returns.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour
{
    public AudioClip _Sound;
    public int _Distant;
    private Transform Player_Target;
    private bool _flag;
    
    // Use this for initialization
    void Start()
    {
        Player_Target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if((Vector3.Distance(transform.position, Player_Target.position) < _Distant) && !_flag)
        {
            this.audio.clip = _Sound;
            this.audio.Play();
            _flag = true;
        }
    }
}
