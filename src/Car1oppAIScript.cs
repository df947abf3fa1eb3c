/// <summary>
/// A traffic script with nothing beyond Car1AIScript's setPosition.
/// </summary>
[System.Serializable]
public class Car1oppAIScript : Car1AIScript {
}
