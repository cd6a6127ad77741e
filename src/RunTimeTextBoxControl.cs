/*
 * A runtime text box that raises ValueChanged on each text change made outside Loading and reports
 * its contents for saving. GetValue returns DBNull for empty input or an empty decorated result.
 * Otherwise it returns the text, wrapped in the prefix and suffix of the first row of
 * DataSourceFilter when a filter is set. DataSource and DataSourceFilter keep each other in step
 * as in the drop-down: a filter sets DataSource to Object, and None clears the filter.
 */
using System;
using System.Windows.Forms;
using Common;

namespace RunTimeControls
{
    public class RunTimeTextBoxControl : DesignerControls.FormTextBoxControl, IRunTimeControl
    {
        /// <summary>
        /// Указывает на то, откуда заполнять значения для данного класса
        /// </summary>
        private Common.Enums.DataSources dataSources = Common.Enums.DataSources.None;
        public Common.Enums.DataSources DataSource
        { 
            get { return dataSources; }
            set 
            {
                dataSources = value;
                // заодно и сбрасываем
                if (dataSources == Common.Enums.DataSources.None)
                {
                    dataSourceFilter = null;
                }
            }

        }

        public RunTimeTextBoxControl()
            : base()
        {
            this.TextChanged += new EventHandler(RunTimeTextBoxControl_TextChanged);
            this.Validating += new System.ComponentModel.CancelEventHandler(RunTimeTextBoxControl_Validating);

            this.GotFocus += new EventHandler(RunTimeTextBoxControl_GotFocus);
            this.LostFocus += new EventHandler(RunTimeTextBoxControl_LostFocus);

            this.KeyDown += new KeyEventHandler(RunTimeTextBoxControl_KeyDown);
        }

        /// <summary>
        /// While this is true, text changes raise no ValueChanged, so set it before filling from
        /// data and clear it afterwards.
        /// </summary>
        bool loading = false;
        public bool Loading
        {
            get { return loading; }
            set { loading = value; }
        }

        void RunTimeTextBoxControl_KeyDown(object sender, KeyEventArgs e)
        {
        }

        void RunTimeTextBoxControl_LostFocus(object sender, EventArgs e)
        {

        }

        void RunTimeTextBoxControl_GotFocus(object sender, EventArgs e)
        {
        }

        void RunTimeTextBoxControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        void RunTimeTextBoxControl_TextChanged(object sender, EventArgs e)
        {
            // Unlike the drop-down, this control keeps no changed flag; listeners learn of edits
            // only through this event.
            if (loading) return;

            if (this.ValueChanged != null)
                this.ValueChanged(this, EventArgs.Empty);

        }

        private DataSourceProperties dataSourceFilter = null;
        public DataSourceProperties DataSourceFilter
        {
            get { return dataSourceFilter; }
            set
            {
                dataSourceFilter = value;
                if (value == null)
                {
                    DataSource = Common.Enums.DataSources.None;
                }
                else
                {
                    DataSource = Common.Enums.DataSources.Object;
                }

            }
        }

        #region IRunTimeControl Members
        public event EventHandler ValueChanged;

        /// <summary>
        /// Возвращает объект обобщенного типа в котором хранится значение контрола
        /// </summary>
        /// <returns></returns>

        public object GetValue()
        {
            // Without a DataSourceFilter there is no prefix or suffix; with one, only its first row
            // is read.
            if (this.DataSourceFilter == null) return this.IsEmpty() ? DBNull.Value : (object)this.Text;

            // TBL_LabelProperties must hold at least one row, or Rows[0] throws.
            DataSourceProperties.TBL_LabelPropertiesRow _currentRow = (DataSourceProperties.TBL_LabelPropertiesRow)this.DataSourceFilter.TBL_LabelProperties.Rows[0];

            // Empty input adds nothing, so prefix "#" with empty text and an empty suffix yields
            // "#", not DBNull.
            string retValue = _currentRow.PREFIX_VALUE + (!IsEmpty() ? this.Text : string.Empty) + _currentRow.SUFFIX_VALUE;

            // The result becomes DBNull only when prefix, text and suffix are all empty.
            if (retValue == string.Empty)
            { 
                return DBNull.Value; 
            }

            return retValue;
        }

        /// <summary>
        /// Возвращает полное графическое имя колонки данных, привязанное к данному контролу
        /// </summary>
        /// <returns></returns>
        public string GetDataMember()
        {
            if (DataSourceFilter == null) return null;

            DataSourceProperties.TBL_LabelPropertiesRow _currentRow = (DataSourceProperties.TBL_LabelPropertiesRow)this.DataSourceFilter.TBL_LabelProperties.Rows[0];
            // The name is trimmed so that blanks around the stored column name do not reach
            // callers.
            return _currentRow.DATA_COLUMN_NAME.Trim();
        }

        #endregion
    }
}
