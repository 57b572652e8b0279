/// <summary>
/// Four named water movement modes; only the names are defined here.
/// </summary>
public enum WaterMovementType {
	directional, island, flowmap, still
}
