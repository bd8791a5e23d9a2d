/*
 * Moves an object back and forth between its start and destPoint indefinitely. Each linear tween
 * ends in reverseAnim, which turns the object 180 degrees about y, moves destPoint to the previous
 * start and starts the next leg.
 */
using UnityEngine;

public class MovePopulation : MonoBehaviour
{	
		
		public GameObject destPoint;
		Vector3 iniPos;
		float currentAngle;
		public float time;


		void Start ()
	
		{
				
			animatePopulation();
			currentAngle = gameObject.transform.eulerAngles.y;
		}

		private void animatePopulation(){
			iniPos = gameObject.transform.position;
			iTween.MoveTo(gameObject, iTween.Hash("position",destPoint.transform.position, "easeType",iTween.EaseType.linear,"time",time,"onComplete","reverseAnim","oncompletetarget",gameObject));
		}

		private void reverseAnim(){
			
			currentAngle     += 180f;
			gameObject.transform.rotation = Quaternion.Euler(0, currentAngle, 0);
			// destPoint itself is moved, so the target object swaps position on every leg.
			destPoint.transform.position = iniPos;
			animatePopulation();
			
		}
}
