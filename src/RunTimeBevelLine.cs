/*
 * A bevel line placed on a runtime form; it carries no data value or bound column.
 */
using System;
using System.Windows.Forms;

namespace RunTimeControls
{
    public class RunTimeBevelLine : DesignerControls.BevelLine, RunTimeControls.IRunTimeControl
    {
        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }

        /// <summary>
        /// The empty accessors drop every handler, so ValueChanged never fires.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            { 
            }
            remove
            { 
            }
        }
    }
}
