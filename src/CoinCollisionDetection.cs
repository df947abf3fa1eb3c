/*
 * Adds coins once when the player car comes within 5 of this object on both x and z; the static
 * Collected flag, shared by all instances, blocks repeats until Reset or an OnEnable clears it.
 */
using UnityEngine;
using System;

[Serializable]

public class CoinCollisionDetection : MonoBehaviour {
	
	private Transform target;
	private int gap = 5;
	[NonSerialized]
	public static bool Collected;
	
	public virtual void  Start (){
		target = GameObject.Find(GameControl.PlayerCar).transform;
	}
	
	public static void  Reset (){
		Collected = false;
	}
	
	public virtual void  Update (){
		// Like the nitro, only horizontal distance counts.
		if (Mathf.Abs(target.position.x - transform.position.x) > gap || Mathf.Abs(target.position.z - transform.position.z) > gap)
			return;
		
		if (!Collected)
		{
			Collected = true;
			GameControl.GetInstance().AddCoins();
		}
	}
	
	public virtual void OnEnable ()
	{
		Collected = false;
	}
}
