/// <summary>
/// Global music and sound switches, both on at start.
/// </summary>
public static class Settings
{
    public static bool Music = true;
    public static bool Sound = true;
}
