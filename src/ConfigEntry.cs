/// <summary>
/// Mutable record of a configuration entry: a label, enabled and visible flags, an EntryItem array,
/// a position and a length. Each setter stores its value as given, with no checks, and the array is
/// kept by reference rather than copied. Position and length start at -1 until set, and ValueKind
/// always reports EntryKind.Default.
/// </summary>
internal sealed class ConfigEntry : ConfigBase
{
    private string label;

    private bool enabled;

    private bool visible;

    private EntryItem[] entries;

    private int position = -1;

    private int length = -1;

    public ConfigEntry()
    {
    }

    public string Label()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }

    public bool Enabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    public bool Visible()
    {
        return visible;
    }

    public void SetVisible(bool value)
    {
        visible = value;
    }

    public EntryItem[] Entries()
    {
        return entries;
    }

    public void SetEntries(EntryItem[] value)
    {
        entries = value;
    }

    public int Position()
    {
        return position;
    }

    public void SetPosition(int value)
    {
        position = value;
    }

    public int Length()
    {
        return length;
    }

    public void SetLength(int value)
    {
        length = value;
    }

    public override EntryKind ValueKind()
    {
        return EntryKind.Default;
    }
}
