/// <summary>
/// A field element.
/// </summary>
internal abstract class Expression
{
    /// <summary>
    /// Gives the element's coefficient bits as an integer; CurveRelation reads bit 0 of it when it
    /// picks a root.
    /// </summary>
    public abstract ItemKey ToBigInteger();

    public abstract Expression Add(Expression b);

    public abstract Expression Multiply(Expression b);

    public abstract Expression Divide(Expression b);

    public abstract Expression Square();

    public abstract Expression Invert();
}
