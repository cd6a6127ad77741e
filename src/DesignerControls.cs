using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesignerControls
{
    /// <summary>
    /// Text box of a form; IsEmpty tells whether it holds no text but white space.
    /// </summary>
    public class FormTextBoxControl : TextBox
    {
        public bool IsEmpty()
        {
            return String.IsNullOrWhiteSpace(this.Text);
        }
    }

    public class DropDownControl : ComboBox
    {
    }

    /// <summary>
    /// Box the user types the confirmation into.
    /// </summary>
    public class FormConfirmBoxControl : TextBox
    {
    }

    public class LabelControl : Label
    {
    }

    /// <summary>
    /// Shows the print date: today's date in short form.
    /// </summary>
    public class PrintDateControl : Label
    {
        public PrintDateControl()
        {
            this.Text = DateTime.Today.ToShortDateString();
        }
    }

    public class ImageControl : PictureBox
    {
    }

    /// <summary>
    /// Figure painted in ForeColor over the control's bounds.
    /// </summary>
    public abstract class Figure : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(this.ForeColor))
            {
                this.Draw(e.Graphics, pen);
            }
        }

        protected abstract void Draw(Graphics graphics, Pen pen);
    }

    /// <summary>
    /// Etched line along the width: a ForeColor line over a light one.
    /// </summary>
    public class BevelLine : Figure
    {
        protected override void Draw(Graphics graphics, Pen pen)
        {
            graphics.DrawLine(pen, 0, 0, this.Width, 0);
            graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, this.Width, 1);
        }
    }

    public class Ellips : Figure
    {
        protected override void Draw(Graphics graphics, Pen pen)
        {
            graphics.DrawEllipse(pen, 0, 0, this.Width - 1, this.Height - 1);
        }
    }

    /// <summary>
    /// Circle whose diameter is the smaller side.
    /// </summary>
    public class Round : Figure
    {
        protected override void Draw(Graphics graphics, Pen pen)
        {
            int diameter = Math.Min(this.Width, this.Height) - 1;
            graphics.DrawEllipse(pen, 0, 0, diameter, diameter);
        }
    }

    public class GeometricRectangle : Figure
    {
        protected override void Draw(Graphics graphics, Pen pen)
        {
            graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
        }
    }
}
