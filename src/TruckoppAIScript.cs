/// <summary>
/// An oncoming truck script with only Car1AIScript's setPosition.
/// </summary>
[System.Serializable]
public class TruckoppAIScript : Car1AIScript {
}
