/// <summary>
/// A value of one kind, kept under a string key.
/// </summary>
internal abstract class ValueBase
{
    private string key;

    public string Key()
    {
        return key;
    }

    public void Key(string value)
    {
        key = value;
    }

    public abstract object GetObjectValue();

    public abstract void SetObjectValue(object value);

    public abstract ValueKind Kind();

    public virtual ValueBase Clone()
    {
        // Shallow copy of the runtime type, so a subclass's value fields come along with the key.
        return (ValueBase)MemberwiseClone();
    }

    public virtual ValueBase CopyFrom(ValueBase toCopy)
    {
        Key(toCopy.Key());
        // The value crosses as an object, so the target converts it; a DateValue target goes
        // through Convert.ToDateTime.
        SetObjectValue(toCopy.GetObjectValue());
        return this;
    }
}
