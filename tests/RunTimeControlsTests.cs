/*
 * xUnit tests that pin the value rules of the run-time controls. Filter builds the same one-row
 * DataSourceProperties a host builds, and each test sets the filter, text or selection and then
 * reads GetValue, GetDataMember and the ValueChanged count. They cover how prefix and suffix wrap
 * values and when DBNull is returned. They also check that Loading suppresses events, that the
 * confirm box and decorative elements carry no bound column, and that every figure paints in its
 * ForeColor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Xunit;

namespace RunTimeControls.Tests
{
    public class RunTimeControlsTests
    {
        /// <summary>
        /// Filter of one row, as a host binds a control to a column.
        /// </summary>
        private static DataSourceProperties Filter(params object[] row)
        {
            DataSourceProperties filter = new DataSourceProperties();
            // Missing trailing cells take the table defaults, so a single column name gives an
            // empty prefix and suffix.
            filter.TBL_LabelProperties.Rows.Add(row);
            return filter;
        }

        [Fact]
        public void TextBoxGivesTypedValueBetweenPrefixAndSuffix()
        {
            RunTimeTextBoxControl box = new RunTimeTextBoxControl();
            box.DataSourceFilter = Filter("WEIGHT  ", "N", "kg");
            int raised = 0;
            box.ValueChanged += delegate { raised++; };

            box.Text = "5";

            // A single Text assignment must raise exactly one ValueChanged.
            Assert.Equal(1, raised);
            Assert.Equal("N5kg", box.GetValue());
            Assert.Equal("WEIGHT", box.GetDataMember());
        }

        [Fact]
        public void TextBoxRules()
        {
            RunTimeTextBoxControl box = new RunTimeTextBoxControl();
            Assert.Null(box.GetDataMember());
            int raised = 0;
            box.ValueChanged += delegate { raised++; };
            // While Loading is true, the text change below raises no event.
            box.Loading = true;
            box.Text = "  ";
            Assert.Equal(0, raised);
            // Whitespace-only text with no filter reads as DBNull.
            Assert.Equal(DBNull.Value, box.GetValue());

            box.DataSourceFilter = Filter("WEIGHT", "N", "kg");
            // Empty text with prefix N and suffix kg still gives N + "" + kg = Nkg, not DBNull.
            Assert.Equal("Nkg", box.GetValue());
            // With an empty prefix and suffix, the empty text falls back to DBNull.
            box.DataSourceFilter = Filter("WEIGHT");
            Assert.Equal(DBNull.Value, box.GetValue());

            // Turning the source off to None also clears the filter.
            box.DataSource = Common.Enums.DataSources.None;
            Assert.Null(box.DataSourceFilter);
        }

        [Fact]
        public void DropDownGivesSelectedValueBetweenPrefixAndSuffix()
        {
            DataTable items = new DataTable();
            items.Columns.Add("NAME");
            items.Columns.Add("CODE");
            items.Rows.Add("Red", "R");
            items.Rows.Add("Green", "G");
            RunTimeDropDownControl dropDown = new RunTimeDropDownControl();
            // A BindingContext lets the list bind without a parent form.
            dropDown.BindingContext = new BindingContext();
            dropDown.DataSourceFilter = Filter("COLOR", "<", ">");
            int raised = 0;
            dropDown.ValueChanged += delegate { raised++; };

            dropDown.Loading = true;
            ComboBox comboBox = dropDown;
            comboBox.DisplayMember = "NAME";
            comboBox.ValueMember = "CODE";
            comboBox.DataSource = items;
            dropDown.Loading = false;
            // Binding while Loading is true raises no event and leaves HasValueChanged false.
            Assert.Equal(0, raised);
            Assert.False(dropDown.HasValueChanged);

            // Index 1 is the Green row, whose CODE is G, so the value is < + G + > = <G>.
            dropDown.SelectedIndex = 1;

            // Only a nonzero count is asserted, since one selection may raise more than once.
            Assert.NotEqual(0, raised);
            Assert.True(dropDown.HasValueChanged);
            Assert.Equal("<G>", dropDown.GetValue());
            Assert.Equal("COLOR", dropDown.GetDataMember());
        }

        [Fact]
        public void DropDownRules()
        {
            RunTimeDropDownControl dropDown = new RunTimeDropDownControl();
            Assert.Null(dropDown.GetDataMember());

            dropDown.Items.Add("Red");
            // Blue is not one of the items and there is no data binding, so the typed text itself
            // is the value.
            dropDown.Text = "Blue";
            Assert.Equal("Blue", dropDown.GetValue());
            dropDown.DataSourceFilter = Filter("COLOR", "<", ">");
            Assert.Equal("<Blue>", dropDown.GetValue());
        }

        [Fact]
        public void ConfirmBoxGivesTextAsItIsAndNeverNotifies()
        {
            RunTimeConfirmBoxControl box = new RunTimeConfirmBoxControl();
            bool called = false;
            box.ValueChanged += delegate { called = true; };

            // The spaces are kept because the confirm box returns its text untrimmed.
            box.Text = " yes ";

            Assert.Equal(" yes ", box.GetValue());
            Assert.Null(box.GetDataMember());
            Assert.False(called);
        }

        [Fact]
        public void DecorativeElementsAndPanelHoldNoData()
        {
            IRunTimeControl[] elements = { new RunTimeFormPanel(), new RunTimeFormLabel(), new RunTimePrintDateControl(),
                new RunTimeImageControl(), new RunTimeBevelLine(), new RunTimeEllips(), new RunTimeRound(),
                new RunTimeGeometricRectangle() };
            foreach (IRunTimeControl element in elements)
            {
                Assert.Null(element.GetValue());
                Assert.Null(element.GetDataMember());
            }
            // Index 2 is the print-date control, whose text is today's short date.
            Assert.Equal(DateTime.Today.ToShortDateString(), ((Control)elements[2]).Text);
        }

        [Fact]
        public void FiguresPaintInForeColor()
        {
            Control[] figures = { new RunTimeBevelLine(), new RunTimeEllips(), new RunTimeRound(),
                new RunTimeGeometricRectangle() };
            foreach (Control figure in figures)
            {
                figure.ForeColor = Color.Red;
                // The size matches the bitmap, so the whole figure is captured.
                figure.Size = new Size(30, 20);
                using (Bitmap bitmap = new Bitmap(30, 20))
                {
                    figure.DrawToBitmap(bitmap, new Rectangle(0, 0, 30, 20));
                    // The type name labels the failure if a figure draws nothing in red.
                    Assert.True(HasPixel(bitmap, Color.Red), figure.GetType().Name);
                }
            }
        }

        private static bool HasPixel(Bitmap bitmap, Color color)
        {
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // Comparing ToArgb values avoids Color equality, which also compares the
                    // known-color name, so a pixel that reads back as plain ARGB red still
                    // matches.
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
