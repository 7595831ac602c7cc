/*
 * Sits on each collider of a player, passes trigger hits from other bodies to its own player and
 * to the struck root, and adds a decaying push after Boost.
 */
using UnityEngine;

public class fasthit : MonoBehaviour {

	public Rigidbody rig;
	public fooballamericain foot;
	public Vector3 vv;
	// Use this for initialization
	void Start () {
		rig   = gameObject.GetComponent<Rigidbody>();
		foot   = gameObject.transform.root.GetComponent<fooballamericain>();
	}
	
	// Update is called once per frame
	void Update () {
		// The push fades at rate 3.5 per second and is applied only under speed 5.
		vv = Vector3.Lerp(vv, Vector3.zero, Time.deltaTime*3.5f);
		if(rig.velocity.magnitude < 5)
			rig.velocity += vv;

	}

	public void Boost() {
		vv = new Vector3(0f, 0.4f*easy.me.Global_Speed, 2.5f*easy.me.Global_Speed);
	}

	/// <summary>
	/// Hits within the same player, or involving ground-tagged objects, are ignored.
	/// </summary>
	public void OnTriggerEnter(Collider other) {
        
		if(other.transform.root.gameObject == transform.root.gameObject) return;
		if(other.tag == "ground") return;
		if(gameObject.tag == "ground") return;
		foot.action(other);

        other.transform.root.SendMessage("action", other,  SendMessageOptions.DontRequireReceiver);
    }
}
