/*
 * Drives one player: a running player moves forward at the shared speed and sets the score, while
 * the others are obstacles that fall limp when hit and are later placed ahead of follow. Start
 * makes child colliders triggers carrying fasthit and keeps rigidbodies kinematic. action, reached
 * from fasthit, makes them physical, and reactive restores them.
 */
using UnityEngine;
using System.Collections.Generic;
public class fooballamericain : MonoBehaviour {

	public Rigidbody[] rig;
	public Collider[] col;

	public bool  run;
	public bool miroir;

	public GameObject icon;

	public AudioSource adio;

	public bool bot;
	public GameObject follow;
	public bool  igotball;
	public Vector3 vv;
	public Use win;
	public Use Lose;
	public bool acti;
    public List<GameObject> Player;
    // Use this for initialization
    void Start()
    {
        this.gameObject.GetComponent<Animator>().SetBool("mirroir", this.miroir);

        this.col = this.gameObject.GetComponentsInChildren<Collider>();
        this.rig = this.gameObject.GetComponentsInChildren<Rigidbody>();
        foreach (Collider c in this.col)
        {
            c.isTrigger = true;
            c.gameObject.AddComponent<fasthit>();
        }
        foreach (Rigidbody _rig in this.rig)
        {
            _rig.useGravity = false;
            _rig.isKinematic = true;
        }
    }

    // Update is called once per frame
    void Update () {
		if(easy.me.isfinish) {
			if(icon != null)
				icon.SetActive(false);
			return;
		}
		vv.z = easy.me.Global_Speed;
		 
		if(run) {
			// Score is the whole z distance, truncated.
			transform.position += Time.deltaTime*vv;
			easy.me.score =  (int)transform.position.z;
			if(icon != null)
				icon.SetActive(igotball);

		}
	
		if(bot) {

			if(transform.position.z < follow.transform.position.z ) {


				if(!acti)
					Debug.Log("Follow");
			}
		}


	}
	/// <summary>
	/// The first call takes the ball and records this object in easy.me.go.obj; the next drops it
	/// and plays the pass animation.
	/// </summary>
	public void pass() {
		
		if(!igotball) {
			easy.me.go.obj = gameObject;
			igotball = true;
		} else {
			igotball = false;
			gameObject.GetComponent<Animator>().Play("up.pass");

		}


	}

	public void action(Collider other) {

		Debug.Log("action" + gameObject.name);
		// A runner falls only while holding the ball, then halts global speed and calls finish
		// after 1.5 seconds.
		if(run) {

			if(!igotball)
				return;
			gameObject.GetComponent<Animator>().enabled = false;


			foreach(Collider _col in col) {

				_col.isTrigger = false;

			}
			foreach(Rigidbody _rig in rig) {

				_rig.isKinematic = false;
				_rig.useGravity = true;
			}
			easy.me.Global_Speed = 0;

			easy.me.Invoke("finish", 1.5f);

		} else {
			// acti blocks a second knockdown until reactive clears it; the ground tag makes
			// fasthit ignore these colliders.
			if(acti)
				return;

            acti = true;
			gameObject.GetComponent<Animator>().enabled = false;
			foreach(Collider _col in col) {

				_col.isTrigger = false;
				_col.tag = "ground";

			}
			foreach(Rigidbody _rig in rig) {

				_rig.isKinematic = false;
				_rig.useGravity = true;
			}
			adio.Play();
			gameObject.BroadcastMessage("Boost",  SendMessageOptions.DontRequireReceiver);
			Invoke("reactive", 2.5f);

		}
    }
	public void reactive() {
		acti = false;
		float ahead = 1f;
		// ahead is 1 below speed 4, else 6.
		if(easy.me.Global_Speed >= 4)
			ahead = 6f;
		if(easy.me.Global_Speed >= 8)
			ahead = 6f;
		Vector3 pos = follow.transform.position;

		// The integer Range gives 15 to 19, so at speed 5 a roll of 17 puts the obstacle 23 ahead,
		// on lane x of ±1.
		pos.z += Random.Range(15, 20) + ahead;
		float side = Random.Range(0, 2);
		if(side >= 1)
			pos.x=1f;
		else
			pos.x=-1f;
		if(Vector3.Distance(easy.me.last_pos, pos) < 5f)
			pos.z+=5f;
		easy.me.last_pos = pos;
		gameObject.transform.position = pos;
		easy.me.objend = null;
		transform.root.GetComponent<Animator>().enabled = true;
		foreach(Collider _col in col) {

			_col.isTrigger = true;
			_col.tag = "Player";

		}
		foreach(Rigidbody _rig in rig) {

			_rig.isKinematic = true;
			_rig.useGravity = false;
		}

	}
}
