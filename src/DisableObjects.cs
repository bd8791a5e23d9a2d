/*
 * Hides every renderer under theObject while any collider is inside this trigger, and shows them
 * again when the last one leaves.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {
	
	public GameObject theObject;
	
	private Renderer[] renders;
	
	private int inside;
	
	// Use this for initialization
	void Start () {
        
        
		Component[] tempComponents = theObject.transform.GetComponentsInChildren(typeof(Renderer));
		renders = new Renderer[tempComponents.Length];
		for (int i=0; i<tempComponents.Length; i++)
		{
			renders[i] = tempComponents[i] as Renderer;
            
		}
		
		if(renders == null) 
		{
			renders = new Renderer[0];
		}
        
        
	}

	
	void OnTriggerEnter () 
	{
		inside++;

		foreach(Renderer render in renders)
		{
			render.enabled = false;
		}
       
       
	}
	
	void OnTriggerExit () 
	{
		// The counter keeps overlapping entries hidden until every one has exited.
		if(--inside > 0) return;
	
		foreach(Renderer render in renders)
		{
			render.enabled = true;
		}
    
	}
	
	
}
