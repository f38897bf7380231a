/*
 * Moves a star between circles through Rigidbody2D velocity. ToStart works only in modes 4 and 5
 * with cs.AnimBlock off: it centres the star and enters state 1000 to fetch a target. State 1100
 * flies there by flyT and then snaps, and 1200 waits 0.5 s before the next 0.3 s flight. ToStop
 * parks the star at y 5000 in idle state 0.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	public float debF;
	public int state;
	public int num;
	public int flyState;
	public float flyT;
	public Vector3 p;
	
	private Rigidbody2D rb;
	public CircleSet cs;
	
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
			switch(state) {
				case 0:
				break;
				case 1000:		
					p=cs.GetNextCirForStar();
				flyT=Time.time+500*0.001f;
				state=1100;
				break;
				case 1100:
				if (flyT<=Time.time) {
					transform.localPosition=p;
					rb.velocity=new Vector2 (0,0);
					
					
					flyT=Time.time+500*0.001f;
					state=1200;		
				} else {
					// Remaining distance over remaining time, recomputed each frame: 100 units
					// away with 0.25 s left gives 400 units/s, landing at flyT.
					float t0=flyT-Time.time;
					rb.velocity=new Vector2(
						(p.x - transform.localPosition.x) / t0,
						(p.y - transform.localPosition.y) / t0						
					);
				}
				break;
				case 1200:
				if (flyT<=Time.time) {
						p=cs.GetNextCirForStar();
					flyT=Time.time+0.3f;
					state=1100;
				}
				break;
			}
	}

	public void ToStart() {
			if (!cs.AnimBlock) {
		if (g.mode==4 || g.mode==5) {
			transform.localPosition=new Vector3(0,0,0);
			state=1000;
		}
			}
	}
	
	public void ToStop() {
		transform.localPosition=new Vector3(0,5000f,0);
		rb.velocity=new Vector2 (0,0);
		state=0;
	}
}
