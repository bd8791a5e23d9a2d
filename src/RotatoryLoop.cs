/*
 * After Delay seconds, rotates the object to angle about the axis named by angleAxis, using a
 * linear tween that loops endlessly.
 */
using UnityEngine;
using System.Collections;

public class RotatoryLoop : MonoBehaviour {


		public float angle, time, speed, Delay;
		/// <summary>
		/// Used as the iTween hash key for the target angle, so it must name an axis key such as
		/// "y".
		/// </summary>
		public string angleAxis=string.Empty;

		// Use this for initialization
		void Start () {
				StartCoroutine (rotationEffect ());
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		IEnumerator rotationEffect ()
	
		{
				yield return new WaitForSeconds (Delay);
				iTween.RotateTo(gameObject, iTween.Hash(angleAxis,angle,"speed", speed,"time",time,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
		}
}
