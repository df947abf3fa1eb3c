using UnityEngine;

[System.Serializable]
public class CameraSmoothFollow : MonoBehaviour {

	// GameGUI's camera button switches these between near (8/20) and far (18/30).
	public float height = 8;
	public float distance = 20;

	private Transform target;

	public virtual void Start ()
	{
		target = GameObject.Find(GameControl.PlayerCar).transform;
	}

	public virtual void LateUpdate ()
	{
		transform.position = target.position + new Vector3(0, height, -distance);
	}
}
