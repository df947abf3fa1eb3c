/*
 * Marks a nitro pickup as collected once the player car enters a square of half-width gap around
 * it on the x–z plane, and raises GameControl.NosCollected. Collected is static, so all pickups
 * share one flag, which OnEnable and Reset clear.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]

public class NitroBoost : MonoBehaviour {
	
	private Transform target;
	private int gap = 5;
	[NonSerialized]
	public static bool Collected,anim;
	
public virtual void  Start (){
		target = GameObject.Find(GameControl.PlayerCar).transform;
		
	}
	
	public static void  Reset (){
		anim = false;
		Collected = false;
	}
	
public virtual void  Update (){
		
		// With the pickup at x 10 and gap 5, the car counts only between x 5 and 15; height is not
		// checked.
		if(target.position.x > transform.position.x + gap)
			return;
		 
		if(target.position.x < transform.position.x - gap)
			return;
		
		if(target.position.z > transform.position.z + gap )
			return;
		
		if(target.position.z < transform.position.z - gap )
			return;
		
		if(!Collected) 
		{
			Collected = true;
			GameControl.NosCollected = true;
		}
		
		
	}
	
public virtual void OnEnable ()
	{
		Collected = false;
	}
	
	public virtual IEnumerator DestroyObject ()
	{
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
	
    public  void Main() {}
}
