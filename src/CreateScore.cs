using UnityEngine;

[System.Serializable]
public class CreateScore : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	/// <summary>
	/// Both methods are empty, so calling SendScore has no effect unless a subclass overrides it.
	/// </summary>
	public virtual void  SendScore (){
	}
}
