/// <summary>
/// Chooses which end of a line the matching count starts from.
/// </summary>
public enum PayoutOrder { fromLeft, fromRight }
