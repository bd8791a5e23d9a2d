/*
 * Plays the walk animation while moving a passenger to the endWalk object over two seconds.
 * EndWalk then stops the animation, returns the passenger to its start, hides it and removes this
 * component. Unless numoflevel equals numofpessenger, it also slides the drop panel and calls
 * stopEnvironment on the Controllsnew object.
 */
using UnityEngine;
using System.Collections;

public class WalkPerson : MonoBehaviour {

    private Vector3 initialpostion;
	// Use this for initialization
	void Start () {
        initialpostion = gameObject.transform.position;
        StartCoroutine(walk());
    }

    IEnumerator walk()
    {
        gameObject.animation.Play("walk");
        iTween.MoveTo(gameObject,iTween.Hash("position", GameObject.Find("endWalk").transform.position,"time",2f,"onComplete","EndWalk","oncompletetarget",gameObject));

        // The two-second wait matches the tween time, and the coroutine does nothing after it.
        yield return new WaitForSeconds(2);
    }

    void EndWalk()
    {
        gameObject.animation.Stop();
        gameObject.transform.position = initialpostion;
        gameObject.SetActive(false);
        if (GameManager.Instance.numoflevel != GameManager.Instance.numofpessenger)
        {

            iTween.MoveTo(GameObject.Find("drop"), iTween.Hash("x", 0f, "easeType", iTween.EaseType.linear,"time",0.5f,"onComplete","stopEnvironment","oncompletetarget",((Controllsnew)FindObjectOfType(typeof(Controllsnew))).gameObject,"islocal",true));
        }
        Destroy(gameObject.GetComponent<WalkPerson>());
    }
}
