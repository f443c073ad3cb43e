/// <summary>
/// Mutable holder of two names and an integer level, with constructor defaults for all three.
/// </summary>
internal sealed class CacheItem
{
    public string primaryName;

    public string secondaryName;

    public int level;

    public CacheItem(string app_name = "Hotspot", string product_line = "Lite", int rds = 0)
    {
        primaryName = app_name;
        secondaryName = product_line;
        level = rds;
    }
}
