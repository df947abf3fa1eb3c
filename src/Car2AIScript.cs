/// <summary>
/// A traffic script adding nothing to Car1AIScript's setPosition.
/// </summary>
[System.Serializable]
public class Car2AIScript : Car1AIScript {
}
