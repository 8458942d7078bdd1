/*
 * After waitfor seconds, starts one motion: a single DOTween jump to pos, or an endless iTween
 * local move to pos, optionally with a z rotation that ping-pongs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class moveScript : MonoBehaviour {

	public bool b_jump;
	public bool b_fish;
	public Vector3 pos;
	public float waitfor;
	public float zRt;

	public float time;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (waitfor);
				if (b_jump) {
						// Jump power 6, one jump, 1 s; this jump aims at pos in world space, while
						// the looping move below treats pos as local.
						transform.DOJump (pos, 6, 1, 1f, false);
						b_jump = false;
		} else {
			iTween.MoveTo (gameObject, iTween.Hash ("position", pos , "time", time, "islocal", true, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
			if (b_fish) {
				iTween.RotateTo (gameObject, iTween.Hash ("z",zRt, "time",1f, "Easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				b_fish = false;
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
