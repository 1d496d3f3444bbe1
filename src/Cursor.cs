using System;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// The mouse pointer shown over an element. Every value but Auto is written as the CSS cursor
    /// keyword of the same name.
    /// </summary>
    public enum Cursor
    {
        Auto,
        Default,
        None,
        Help,
        Pointer,
        Progress,
        Wait,
        Cell,
        Crosshair,
        Text,
        Alias,
        Copy,
        Move,
        Grab,
        Grabbing
    }
}
