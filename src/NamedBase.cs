/*
 * An Exception subclass that only passes a message to the base constructor.
 */
using System;

internal class NamedBase : Exception
{
    public NamedBase(string message) : base(message)
    {
    }
}
