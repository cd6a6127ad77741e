/*
 * Builds a form of ten run-time controls stacked in one column on a panel, gives the text box and
 * drop-down their starting values, then prints one line of COLUMN=value pairs on each change. Main
 * builds the controls and binds two of them to columns through Filter. It sets starting values
 * between Loading true and false, and hooks ValueChanged only after that. Each handler calls Walk,
 * which reads every control through IRunTimeControl, so every control placed on the panel must
 * implement that interface.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;
using RunTimeControls;

namespace Example
{
    /// <summary>
    /// A host program: it builds a run-time form, fills its starting values while Loading, and on
    /// each user edit prints the value walk over the form.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            RunTimeFormLabel label = new RunTimeFormLabel();
            label.Text = "Weight, colour and confirmation:";
            RunTimeTextBoxControl weight = new RunTimeTextBoxControl();
            // Prefix N and suffix kg wrap the typed value, so the starting 5 is read as N5kg.
            weight.DataSourceFilter = Filter("WEIGHT", "N", "kg");
            RunTimeDropDownControl colour = new RunTimeDropDownControl();
            colour.DataSourceFilter = Filter("COLOUR", "", "");
            RunTimeConfirmBoxControl confirm = new RunTimeConfirmBoxControl();
            RunTimeImageControl image = new RunTimeImageControl();
            // A 24 by 24 bitmap filled with SteelBlue; the using block disposes only the Graphics,
            // and the bitmap stays with the control.
            image.Image = new Bitmap(24, 24);
            using (Graphics graphics = Graphics.FromImage(image.Image))
            {
                graphics.Clear(Color.SteelBlue);
            }
            Control[] controls = { label, weight, colour, confirm, new RunTimeBevelLine(), new RunTimeEllips(),
                new RunTimeRound(), new RunTimeGeometricRectangle(), image, new RunTimePrintDateControl() };

            RunTimeFormPanel panel = new RunTimeFormPanel();
            panel.Dock = DockStyle.Fill;
            for (int i = 0; i < controls.Length; i++)
            {
                // Row i starts at y = 10 + 35i and is 30 high, leaving a 5 pixel gap; the tenth
                // row ends at 355.
                controls[i].SetBounds(10, 10 + 35 * i, 200, 30);
                panel.Controls.Add(controls[i]);
            }
            Form form = new Form();
            form.Text = "Run-time form";
            // 10 + 35 × 10 = 360 fits the last row's bottom at 355, and a width of 220 leaves 10
            // pixels on each side of the 200-wide controls.
            form.ClientSize = new Size(220, 10 + 35 * controls.Length);
            form.Controls.Add(panel);

            DataTable colours = new DataTable();
            colours.Columns.Add("NAME");
            colours.Columns.Add("CODE");
            colours.Rows.Add("Red", "R");
            colours.Rows.Add("Green", "G");
            weight.Loading = true;
            colour.Loading = true;
            weight.Text = "5";
            // The reference is typed as ComboBox, so the next three assignments use ComboBox's own
            // DisplayMember, ValueMember and DataSource.
            ComboBox comboBox = colour;
            comboBox.DisplayMember = "NAME";
            comboBox.ValueMember = "CODE";
            // DataSource is set last, so the list is bound once, with the display and value
            // columns already known.
            comboBox.DataSource = colours;
            weight.Loading = false;
            colour.Loading = false;

            // The cast fails on any panel child that does not implement IRunTimeControl, and each
            // handler rebuilds the whole line.
            foreach (Control control in panel.Controls)
            {
                ((IRunTimeControl)control).ValueChanged += delegate { Console.WriteLine(Walk(panel)); };
            }
            Application.Run(form);
        }

        private static DataSourceProperties Filter(string column, string prefix, string suffix)
        {
            // Rows.Add fills the columns in table order: column name, prefix, suffix.
            DataSourceProperties filter = new DataSourceProperties();
            filter.TBL_LabelProperties.Rows.Add(column, prefix, suffix);
            return filter;
        }

        /// <summary>
        /// The value walk: COLUMN=value for the panel and each control on it with a bound column,
        /// in the panel's order; DBNull is written as NULL.
        /// </summary>
        private static string Walk(RunTimeFormPanel panel)
        {
            string line = string.Empty;
            // One slot more than the child count: the panel takes index 0 and CopyTo fills the
            // children from index 1.
            Control[] elements = new Control[panel.Controls.Count + 1];
            elements[0] = panel;
            panel.Controls.CopyTo(elements, 1);
            foreach (IRunTimeControl element in elements)
            {
                string column = element.GetDataMember();
                // Controls with no bound column give null here and are skipped, as the panel,
                // label and figures do.
                if (column != null)
                {
                    object value = element.GetValue();
                    // With weight at 5, this adds " WEIGHT=N5kg"; an empty value that comes back
                    // as DBNull is written as NULL.
                    line += " " + column + "=" + (value == DBNull.Value ? "NULL" : value);
                }
            }
            // Trim drops the leading space from the first pair; with no bound controls the result
            // is an empty string.
            return line.Trim();
        }
    }
}
