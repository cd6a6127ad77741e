/*
 * Runtime counterparts of designer controls, each exposing a value, a bound column name and a
 * change event through IRunTimeControl. Only the drop-down carries data. It raises ValueChanged
 * and marks itself changed when its text or selection changes outside Loading, and it wraps its
 * value in the prefix and suffix of the first row of its DataSourceFilter. DataSource and the
 * filter properties keep each other in step: a non-null filter sets DataSource to Object, and
 * setting DataSource to None clears DataSourceFilter. The shape, label, image, date and panel
 * controls return null for both values and ignore ValueChanged subscriptions.
 */
using System;
using System.Windows.Forms;
using Common;

namespace RunTimeControls
{
    public class RunTimeDropDownControl : DesignerControls.DropDownControl,IRunTimeControl
    {
        public RunTimeDropDownControl()
            :base()
        {
            // Suggests and appends completions drawn from the control's own items as the user
            // types.
            this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.AutoCompleteSource = AutoCompleteSource.ListItems;
            // Both events are hooked, so a single pick that changes both selection and text may
            // raise ValueChanged more than once.
            this.SelectedValueChanged += new EventHandler(RunTimeDropDownControl_SelectedValueChanged);
            this.TextChanged += new EventHandler(RunTimeDropDownControl_TextChanged);
        }

        /// <summary>
        /// Set it to true before filling the control from data and back to false afterwards; while
        /// it is true, neither handler marks the value changed or raises ValueChanged.
        /// </summary>
        bool loading = false;
        public bool Loading
        {
            get { return loading; }
            set { loading = value; }
        }

        void RunTimeDropDownControl_TextChanged(object sender, EventArgs e)
        {
            if (loading) return;

            // Once set, the flag stays true, because no code in this class sets it back to false.
            valueChanged = true;
            if (this.ValueChanged != null)
                this.ValueChanged(this, EventArgs.Empty);
        }

        void RunTimeDropDownControl_SelectedValueChanged(object sender, EventArgs e)
        {
            if (loading) return;

            valueChanged = true;
            if (this.ValueChanged != null)
                this.ValueChanged(this, EventArgs.Empty);
        }

        public event EventHandler ValueChanged;

        private DataSourceProperties dataSourceFilter = null;
        /// <summary>
        /// Set by a user edit; values filled in while Loading leave it false.
        /// </summary>
        private bool valueChanged = false;

        /// <summary>
        /// Reports true once any text or selection change has happened outside Loading.
        /// </summary>
        public bool HasValueChanged
        {
            get { return valueChanged; }
        }

        /// <summary>
        /// Указывает на то, откуда заполнять значения для данного класса
        /// </summary>
        private Common.Enums.DataSources dataSources = Common.Enums.DataSources.None;
        /// <summary>
        /// Setting None also drops DataSourceFilter, so GetValue and GetDataMember then take their
        /// no-filter paths.
        /// </summary>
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
        /// <summary>
        /// Assigning a filter sets DataSource to Object; assigning null sets None, whose setter
        /// clears the field again.
        /// </summary>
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

        private DataSourceProperties dataSourceFilterForValues = null;
        /// <summary>
        /// Has its own backing field, so it leaves DataSourceFilter, the bound column, as it is.
        /// </summary>
        public DataSourceProperties DataSourceFilterForValues
        {
            get { return dataSourceFilterForValues; }
            set
            {
                // A non-null value also switches DataSource to Object, just as assigning
                // DataSourceFilter does.
                dataSourceFilterForValues = value;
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

        string[] customItems = null;
        public string[] CustomItems
        {
            get { return customItems; }
            set { customItems = value; }
        }

        /// <summary>
        /// Возвращает объект обобщенного типа в котором хранится значение контрола
        /// </summary>
        /// <returns></returns>
        public object GetValue()
        {
            // A chosen item's SelectedValue wins; otherwise the typed text is used, so an entry
            // that is not in the list still comes back.
            string innerValue;
            if (this.SelectedValue != null)
                innerValue = this.SelectedValue.ToString();
            else
                innerValue = Text;

            // Without a DataSourceFilter the value comes back as it is; with one, only its first
            // TBL_LabelProperties row is read.
            if (this.DataSourceFilter == null) return innerValue;

            // Rows[0] throws if the filter's TBL_LabelProperties table has no rows. For example,
            // PREFIX_VALUE "(", SUFFIX_VALUE ")" and a selected value of 5 give "(5)".
            DataSourceProperties.TBL_LabelPropertiesRow _currentRow = (DataSourceProperties.TBL_LabelPropertiesRow)this.DataSourceFilter.TBL_LabelProperties.Rows[0];

            return _currentRow.PREFIX_VALUE + innerValue + _currentRow.SUFFIX_VALUE;
        }

        /// <summary>
        /// Возвращает полное графическое имя колонки данных, привязанное к данному контролу
        /// </summary>
        /// <returns></returns>
        public String GetDataMember()
        {
            // Without a filter the control is not bound, so callers get null instead of a column
            // name.
            if (DataSourceFilter == null) return null;

            DataSourceProperties.TBL_LabelPropertiesRow _currentRow = (DataSourceProperties.TBL_LabelPropertiesRow)this.DataSourceFilter.TBL_LabelProperties.Rows[0];
            // Surrounding blanks are removed, so a stored "NAME  " comes back as "NAME".
            return _currentRow.DATA_COLUMN_NAME.Trim();
        }
    }

    /// <summary>
    /// A shape with no data: GetValue and GetDataMember return null, and the empty accessors
    /// discard handlers, so ValueChanged never fires.
    /// </summary>
    public class RunTimeEllips : DesignerControls.Ellips, IRunTimeControl
    {
        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }

        public event EventHandler ValueChanged
        {
            add
            { }
            remove
            { }
        }

    }

    /// <summary>
    /// A runtime form surface that, like the shapes, reports no value or column and drops
    /// ValueChanged subscriptions.
    /// </summary>
    public class RunTimeFormPanel : DesignerServicesImpl.FormDesignSurfaceImpl, IRunTimeControl
    {
        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }

        public event EventHandler ValueChanged
        {
            add
            { }
            remove
            { }
        }
    }

    /// <summary>
    /// A rectangle shape with the same null values and ignored subscriptions.
    /// </summary>
    public class RunTimeGeometricRectangle : DesignerControls.GeometricRectangle, IRunTimeControl
    {
        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }

        public event EventHandler ValueChanged
        {
            add
            { }
            remove
            { }
        }
    }

    /// <summary>
    /// An image control that reports no value or column; its ValueChanged never fires.
    /// </summary>
    public class RunTimeImageControl : DesignerControls.ImageControl, IRunTimeControl
    {
        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }

        public event EventHandler ValueChanged
        {
            add
            { }
            remove
            { }
        }
    }
    
    /// <summary>
    /// A label with no data value; it returns null from both methods and ignores subscriptions.
    /// </summary>
    public class RunTimeFormLabel : DesignerControls.LabelControl, IRunTimeControl
    {
        public RunTimeFormLabel()
            : base()
        {
            // Lets the label size itself to its text at run time.
            this.AutoSize = true;
        }

        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }

        public event EventHandler ValueChanged
        {
            add
            { }
            remove
            { }
        }
    }
    
    /// <summary>
    /// GetValue returns null, so the date this control shows is not read back through
    /// IRunTimeControl.
    /// </summary>
    public class RunTimePrintDateControl : DesignerControls.PrintDateControl, IRunTimeControl
    {
        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }

        public event EventHandler ValueChanged
        {
            add
            { }
            remove
            { }
        }
    }

    /// <summary>
    /// A round shape with no data; both methods return null and ValueChanged never fires.
    /// </summary>
    public class RunTimeRound : DesignerControls.Round, IRunTimeControl
    {
        public object GetValue()
        {
            return null;
        }

        public string GetDataMember()
        {
            return null;
        }


        public event EventHandler ValueChanged
        {
            add
            { }
            remove
            { }
        }
    }
}
