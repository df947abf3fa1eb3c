using UnityEngine;

[System.Serializable]
public class Car1AIScript : MonoBehaviour {

	public CarDirection Direction;
	public CarPosition Position;

	/// <summary>
	/// Called by PlayerCar_Script.placeVehicles after it has moved this pooled vehicle ahead: keeps
	/// the direction and lane, and brings the vehicle back into play.
	/// </summary>
	public virtual void setPosition (CarDirection direction, CarPosition position)
	{
		Direction = direction;
		Position = position;
		gameObject.SetActive(true);
	}
}
