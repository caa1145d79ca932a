/// <summary>
/// Indexes SGEventManager's event slots.
/// </summary>
public enum EventEnum {
    COIN_CHANGE
}
