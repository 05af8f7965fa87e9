using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DalvoDex
{
	/// <summary>
	/// NumericUpDown covered by an inner NumericUpDown whose spin buttons can be hidden. The two
	/// ValueChanged handlers mirror Value both ways. The echo stops because NumericUpDown raises
	/// ValueChanged only when the value actually changes.
	/// </summary>
	public class ATNumericUpDownVertical : NumericUpDown
	{
		[Category("NumericUpDown With Button Properties"),
		Description("Nud Font Size")]
		public float FontSizeNud
		{
			get { return mfFontSizeNud; }
			set { mfFontSizeNud = value; }
		}

		private float mfFontSizeNud = 0;

		public NumericUpDown mpEditControl;
		

		public ATNumericUpDownVertical()
		{
			mpEditControl = new NumericUpDown();

			mpEditControl.BorderStyle = BorderStyle.None;
			mpEditControl.Location = new System.Drawing.Point(0,0);
            mpEditControl.Name = "mpEditControl";
			mpEditControl.UpDownAlign = LeftRightAlignment.Left;
			mpEditControl.ValueChanged += new EventHandler(mpEditControl_ValueChanged);
			Controls.Add(mpEditControl);
			mpEditControl.BringToFront();

			SizeChanged += new EventHandler(ATNumericUpDownVertical_SizeChanged);
			GotFocus += new EventHandler(ATNumericUpDownVertical_GotFocus);
			ValueChanged += new EventHandler(ATNumericUpDownVertical_ValueChanged);
		}

		public void updateButtons()
		{
			// With the default 0, the inner font and buttons are left alone.
			if (FontSizeNud > 0.1)
			{
				Font pFont = new Font(Font.FontFamily.Name, FontSizeNud, Font.Style, GraphicsUnit.Point, Font.GdiCharSet);
				if (pFont.Equals(mpEditControl.Font)) pFont.Dispose(); else mpEditControl.Font = pFont;
				if (mpEditControl.Controls.Count > 0)
					mpEditControl.Controls[0].Visible = false;
			}
		}

		private void ATNumericUpDownVertical_SizeChanged(object sender, EventArgs e)
		{
			setNUDproperties();
		}

		private void ATNumericUpDownVertical_GotFocus(object sender, EventArgs e)
		{
			mpEditControl.Focus();
		}

		private void ATNumericUpDownVertical_ValueChanged(object sender, EventArgs e)
		{
			mpEditControl.Maximum = Maximum;
			mpEditControl.Minimum = Minimum;
			mpEditControl.Value = Value;
		}

		private void mpEditControl_ValueChanged(object sender, EventArgs e)
		{
			mpEditControl.Maximum = Maximum;
			mpEditControl.Minimum = Minimum;
			Value = mpEditControl.Value;
		}

		/// <summary>
		/// Increment and decimals are copied only here, so changes to them on the outer control
		/// reach the inner one at the next resize; the range is also copied with every value change.
		/// </summary>
		public void setNUDproperties()
		{
			updateButtons();

			mpEditControl.TextAlign = TextAlign;
			mpEditControl.DecimalPlaces = DecimalPlaces;
			mpEditControl.Increment = Increment;
			mpEditControl.Maximum = Maximum;
			mpEditControl.Minimum = Minimum;
            // Shifted 14 px left so its left-aligned spin buttons fall outside the visible area.
            // Width 80 gives an inner box 76 wide spanning x -14 to 62.
            mpEditControl.Location = new Point(-14, (this.Height - mpEditControl.Height) / 2 + 1);
			mpEditControl.Size = new Size(Width - 4, mpEditControl.Height);
			mpEditControl.TextAlign = TextAlign;
		}
	}	
}
