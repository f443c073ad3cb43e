/// <summary>
/// Mutable pair of an integer progress value and a completion flag, with no checks or
/// synchronization.
/// </summary>
internal sealed class ProgressState
{
    private int value;

    private bool complete;

    public int Progress()
    {
        return value;
    }

    public void SetProgress(int value)
    {
        this.value = value;
    }

    public bool Complete()
    {
        return complete;
    }

    public void SetComplete(bool complete)
    {
        this.complete = complete;
    }
}
