/*
 * Drives a NavMesh enemy that patrols waypoints, turns toward the player when near, chases and
 * damages the player within set ranges, and switches between looping default and chase audio.
 * Awake looks up the player, the Playing_Manager and the waypoint object by tag. Start marks the
 * enemy as present on the Game_Manager singleton and tells Playing_Manager it appeared. After
 * life_Time seconds it destroys itself, and OnDestroy then requests a respawn. The range checks in
 * Update run in sequence, so later checks overwrite AniState.
 */
using UnityEngine;
using System.Collections;


public class EnemyAI: MonoBehaviour {
	
	Transform Player_Target;
	Transform Playing_Manager;
	
	//回転
	public int life_Time; //生存時間
	public int lookAt_Distant;
	public int chase_Range;
	public int attack_Range;
	public int turn_Speed;
	public int Ideling_Time;
	public int min_Damage;
	public int max_Damage;
	/// <summary>
	/// This is the radius within which a waypoint counts as reached. Beyond it, the enemy walks.
	/// </summary>
	int WayPoint_Distant = 2; //接触判定
	
	public Transform myTransform; //Transform取得
	Transform Way_Point;
	
	
	NavMeshAgent agent; //NavMesh取得
	
	/// <summary>
	/// These two flags alternate, so each clip is started once per change of range rather than on
	/// every frame.
	/// </summary>
	bool Default_ = true;
	bool Chasing_ = true;


	public AudioClip Default_Clip;
	public AudioClip Chasing_Clip;

	bool flag_Idle;
	bool flag_Attack;


	public GameObject Ghost_Anim;
	public int AniState;


	/// <summary>
	/// FindGameObjectWithTag returns null when no object has the tag, so each lookup here throws if
	/// its tagged object is missing.
	/// </summary>
	void Awake (){
		
		
		//タグでプレイヤーを指定
		Player_Target = GameObject.FindGameObjectWithTag ("Player").transform;//プレイヤーのtransformを取得
		
		
		Playing_Manager = GameObject.FindGameObjectWithTag ("PlayingManager").transform;
		
		
		Way_Point = GameObject.FindGameObjectWithTag ("WayPoint").transform;
		
		

		
	}
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine (lifeTime ());
		
		agent = GetComponent<NavMeshAgent>();


		Ghost_Anim.animation["Walking"].speed = 0.7f;
		Ghost_Anim.animation["Idleling"].speed = 0.3f;
	
		
		// This relies on a Game_Manager having already run Awake; before that, instance is null.
		Game_Manager.instance._Enemy_flag  = true;
		
		Game_Manager.instance._EnemyResponOn = true;//出現可能状態にする。
		
		Playing_Manager.GetComponent<Playing_Manager>().Input_Enemy(); //出現したことをPlaying_Managerに伝える。
		
	}
	
	
	public void DestroyEnemy() {
		Destroy(gameObject); //自身を破棄する処理
	}
	
	/// <summary>
	/// This runs on every destruction, including the one from lifeTime, and asks Playing_Manager
	/// for a respawn unless EndGame is set or Playing_Manager is already destroyed.
	/// </summary>
	void OnDestroy(){
		
		Spawn_Enemy();
		
		Game_Manager.instance._Enemy_flag = false;
		
		
	}
	
	
	
	
	//指定時間が経過したら、エネミーを破棄する処理
	IEnumerator lifeTime(){
		// Destroy is deferred to the end of the frame, so the log line below still runs.
		yield return new WaitForSeconds (life_Time);
		
		DestroyEnemy();

		Debug.Log ("She don't exist now. But She will soon re-emerged.");

		
		
	}

	/// <summary>
	/// flag_Idle stops Update from starting a second rest while one is running.
	/// </summary>
	IEnumerator IdlingTime(){
		flag_Idle = true;
		Debug.Log ("She is resting.");
		AniState = 1;
		yield return new WaitForSeconds (Ideling_Time);
		
		// This calls Way_Points on the waypoint object; Update then reads its Target_Point again.
		Spawn_WayPoint();

		Debug.Log ("She is walking!");

		
		flag_Idle = false;
	
	}

	IEnumerator Attack(){

		flag_Attack = true;

		// The integer Random.Range excludes max_Damage. For example, min 5 and max 10 gives 5 to
		// 9.
		int Damage = Random.Range(min_Damage,max_Damage);
		Playing_Manager.GetComponent<Playing_Manager>().Attacked_State ();
		Playing_Manager.GetComponent<Playing_Manager>().Player_Health -= Damage;
		// Because flag_Attack stays true during this wait, the enemy hits at most once every two
		// seconds.
		yield return new WaitForSeconds (2f);

		Debug.Log ("He was Hurt! :" +  Damage);

		flag_Attack = false;
	
	}


	/// <summary>
	/// This runs at the top of Update, so it plays the AniState left over from the previous frame.
	/// </summary>
	void StateAnimation(){

		if ( AniState == 1 ) {
			
			Ghost_Anim.animation.Play ("Idleling",PlayMode.StopAll);
			
		} 
		
		if ( AniState == 0 ) {
			
			Ghost_Anim.animation.Play ("Walking",PlayMode.StopAll);
			
		}


	}	
	void Spawn_Enemy(){
		if (Game_Manager.instance.EndGame) {
						
		} else if (Playing_Manager) {
						Playing_Manager.GetComponent<Playing_Manager> ().Start_Respawn ();				
						Playing_Manager.GetComponent<Playing_Manager> ().Input_Enemy ();
				}
	}


	
	void Spawn_WayPoint(){
		Way_Point.GetComponent<Spawn_WayPoint>().Way_Points();
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		

		StateAnimation ();


		
		
		
		//近づいてきた時に方向転換する処理
		if(Vector3.Distance(transform.position, Player_Target.position) < lookAt_Distant){
			
			AniState = 1;
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation,Quaternion.LookRotation (Player_Target.position - myTransform.position),turn_Speed *Time.deltaTime);	
			
			
		}
		

		// Example: with lookAt_Distant 10 and chase_Range 8, at distance 5 AniState becomes 1 and
		// then 0, so the enemy walks. At distance 9 it only turns, and it keeps its last
		// destination.
		if(Vector3.Distance(transform.position, Player_Target.position) < chase_Range){
			AniState = 0;
			agent.SetDestination(Player_Target.position); //プレイヤーのtransformから発せられたvector情報を代入しエネミーはプレイヤーを追跡
			
			if (Chasing_) {
				
				audio.clip = Chasing_Clip;
				audio.loop = true;	
				audio.Play ();
				
				Chasing_ = false;
				if (!Chasing_) {
					Default_ = true;
				}
			}
			
			
			if(Vector3.Distance(transform.position, Player_Target.position) < attack_Range){
				
				
				// Attacks continue while health is exactly 0 and stop only once it is negative.
				if (Playing_Manager.GetComponent<Playing_Manager>().Player_Health >= 0) {
					if (!flag_Attack) {

						StartCoroutine(Attack());

					}					
				} else {					
				}				
			}
		}


		
		
		
		// At exactly chase_Range, neither this block nor the chase block runs, so the audio is
		// left unchanged.
		if(Vector3.Distance(transform.position, Player_Target.position) > chase_Range){
			
			if (Default_) {
				
				audio.clip = Default_Clip;
				audio.loop = true;	
				audio.Play ();
				
				Default_ = false;
				if (!Default_) {
					Chasing_ = true;
				}
				
			}
			
			
			
		}
		
		// The destination is reset to the waypoint on every frame that the player is beyond
		// lookAt_Distant.
		if(Vector3.Distance(transform.position, Player_Target.position) > lookAt_Distant){
			
			agent.SetDestination(Way_Point.GetComponent<Spawn_WayPoint>().Target_Point);
			
			if( Vector3.Distance(transform.position,Way_Point.GetComponent<Spawn_WayPoint>().Target_Point) < WayPoint_Distant ) {
				Debug.Log ("WayPoint!!!");	
					
				if (!flag_Idle) {
					
					StartCoroutine(IdlingTime());
				
				}

				
				
			}
			
			if(Vector3.Distance(transform.position, Way_Point.GetComponent<Spawn_WayPoint>().Target_Point) > WayPoint_Distant){
				AniState = 0;


				
			}
			
			
		}
		


		
	}
}
