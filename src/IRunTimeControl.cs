/*
 * Lets callers read each control's value and bound column, and watch for edits.
 */
using System;

namespace RunTimeControls
{
    public interface IRunTimeControl
    {
        object GetValue();
        String GetDataMember();
        event EventHandler ValueChanged;
    }
}
