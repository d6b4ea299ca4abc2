using System;

/// <summary>
/// Used for events that read the output of a command executed, returning the output as a string.
/// </summary>
public class EventArgsForCommand  : EventArgs
{
    /// <summary>
    /// Gets or Sets the Output Data of a command executed.
    /// </summary>
    public string OutputData { get; internal set; }
    /// <summary>
    /// Instantiates a new instance for the EventArgsForCommand Class 
    /// </summary>
    public EventArgsForCommand()
    {

    }
}
