using System;
using System.Data;

namespace Common.Enums
{
    /// <summary>
    /// Where a control takes its values from: nowhere, or a DataSourceProperties object.
    /// </summary>
    public enum DataSources
    {
        None,
        Object
    }
}

namespace Common
{
    /// <summary>
    /// Typed DataSet that binds a run-time control: one TBL_LabelProperties row gives the bound
    /// column and the prefix and suffix put around the entered value.
    /// </summary>
    public class DataSourceProperties : DataSet
    {
        private TBL_LabelPropertiesDataTable tableLabelProperties = new TBL_LabelPropertiesDataTable();

        public DataSourceProperties()
        {
            this.Tables.Add(this.tableLabelProperties);
        }

        public TBL_LabelPropertiesDataTable TBL_LabelProperties
        {
            get { return this.tableLabelProperties; }
        }

        /// <summary>
        /// Table whose rows are TBL_LabelPropertiesRow; prefix and suffix default to the empty
        /// string.
        /// </summary>
        public class TBL_LabelPropertiesDataTable : DataTable
        {
            public TBL_LabelPropertiesDataTable()
                : base("TBL_LabelProperties")
            {
                this.Columns.Add("DATA_COLUMN_NAME", typeof(string));
                this.Columns.Add("PREFIX_VALUE", typeof(string)).DefaultValue = string.Empty;
                this.Columns.Add("SUFFIX_VALUE", typeof(string)).DefaultValue = string.Empty;
            }

            protected override Type GetRowType()
            {
                return typeof(TBL_LabelPropertiesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TBL_LabelPropertiesRow(builder);
            }
        }

        public class TBL_LabelPropertiesRow : DataRow
        {
            internal TBL_LabelPropertiesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string DATA_COLUMN_NAME
            {
                get { return (string)this["DATA_COLUMN_NAME"]; }
            }

            public string PREFIX_VALUE
            {
                get { return (string)this["PREFIX_VALUE"]; }
            }

            public string SUFFIX_VALUE
            {
                get { return (string)this["SUFFIX_VALUE"]; }
            }
        }
    }
}
