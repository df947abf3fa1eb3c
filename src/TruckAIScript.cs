/// <summary>
/// A truck traffic script with only Car1AIScript's setPosition.
/// </summary>
[System.Serializable]
public class TruckAIScript : Car1AIScript {
}
