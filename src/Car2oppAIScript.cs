/// <summary>
/// A traffic script with only Car1AIScript's inherited setPosition.
/// </summary>
[System.Serializable]
public class Car2oppAIScript : Car1AIScript {
}
