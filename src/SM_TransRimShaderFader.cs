using UnityEngine;

[System.Serializable]
// For the SM_TransRimSpecBumpReflect and SM_TransRimSpecBumpMaskReflect shaders
// Allows you to simple fade these shaders in and out.
public class SM_TransRimShaderFader : MonoBehaviour {

	public float startStr=2;//The shader is at the default level at startup.
	public float speed=3;
	
	
	/// <summary>
	/// Strength falls by speed times startStr per second. With the defaults it drops 6 per second,
	/// reaching 0 after one third of a second and then going negative.
	/// </summary>
	public virtual void  Update (){
		//Gets this shader's current strength
		timeGoes+= Time.deltaTime*speed*startStr;
		currStr = startStr-timeGoes;
		GetComponent<Renderer>().material.SetFloat("_AllPower", currStr);
	}
	
	float timeGoes=0;
	float currStr;
}
