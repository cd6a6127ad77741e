using System;
using System.Windows.Forms;

namespace RunTimeControls
{
    /// <summary>
    /// Handlers are discarded, so a change here never marks the form as changed.
    /// </summary>
    public class RunTimeConfirmBoxControl : DesignerControls.FormConfirmBoxControl, IRunTimeControl
    {
        public event EventHandler ValueChanged
        { add { } remove { } }


        /// <summary>
        /// Возвращает объект String, в котором содержится заполненное пользователем значение
        /// текущего объекта.
        /// </summary>
        /// <returns>Объект String.</returns>
        public object GetValue()
        {
            // The raw Text is returned, with no prefix, suffix or DBNull mapping.
            return this.Text;
        }

        public string GetDataMember()
        {
            return null;
        }
    }
}
