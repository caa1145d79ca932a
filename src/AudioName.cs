/// <summary>
/// SoundManager plays the clip whose name is one of these.
/// </summary>
public enum AudioName {
    UI_BUTTON
}
