/*
 * Extends NumericUpDown by placing an inner borderless NumericUpDown, with its spinner aligned
 * left, beside a row of ATButtons along the left edge. The designer properties set the button
 * labels, width, count and font sizes. setNUDproperties runs on every resize: it calls
 * updateButtons to apply fonts and create any missing buttons, then copies formatting and range to
 * the inner control, places it to the right of the buttons and hands out the labels. The outer and
 * inner values are mirrored through the two ValueChanged handlers, and focus on the outer control
 * is passed on to the inner one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace DalvoDex
{
    public class ATNumericUpDownWithButton : NumericUpDown
    {
        public NumericUpDown mpEditControl;
        /// <summary>
        /// Buttons are only appended, in left-to-right order, so lowering ButtonsCount later leaves
        /// the extra buttons in place.
        /// </summary>
        public List<ATButton> mpButtonControls;
        private int mnButtonsCount;
        private float mfFontSizeNud;
        private float mfFontSizeButton;
        private string msButtonText = "";
        /// <summary>
        /// Each button takes this many pixels plus a 1-pixel gap, and both button placement and the
        /// inner control's offset use that width + 1 step.
        /// </summary>
        private int mnButtonWidth = 20;


        [Description("Buttons text")]
        [Category("NumericUpDown With Button Properties")]
        public string ButtonsText
        {
            get { return msButtonText; }
            set { msButtonText = value; }
        }

        [Category("NumericUpDown With Button Properties")]
        [Description("Button width")]
        public int ButtonWidth
        {
            get { return mnButtonWidth; }
            set { mnButtonWidth = value; }
        }

        [Category("NumericUpDown With Button Properties")]
        [Description("Buttons count")]
        public int ButtonsCount
        {
            get { return mnButtonsCount; }
            set { mnButtonsCount = value; }
        }

        [Description("Nud Font Size")]
        [Category("NumericUpDown With Button Properties")]
        public float FontSizeNud
        {
            get { return mfFontSizeNud; }
            set { mfFontSizeNud = value; }
        }

        [Description("Button Font Size")]
        [Category("NumericUpDown With Button Properties")]
        public float FontSizeButton
        {
            get { return mfFontSizeButton; }
            set { mfFontSizeButton = value; }
        }

        public ATNumericUpDownWithButton()
        {
            mpButtonControls = new List<ATButton>();
            mpEditControl = new NumericUpDown();
            mpEditControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            mpEditControl.Location = new System.Drawing.Point(0, 0);
            mpEditControl.Name = "mpEditControl";
            mpEditControl.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            mpEditControl.ValueChanged += new System.EventHandler(mpEditControl_ValueChanged);
            Controls.Add(mpEditControl);
            mpEditControl.BringToFront();
            // Layout and button creation happen here and in direct setNUDproperties calls, so
            // property changes show only after the next resize or call.
            SizeChanged += new System.EventHandler(ATNumericUpDownWithButton_SizeChanged);
            GotFocus += new System.EventHandler(ATNumericUpDownWithButton_GotFocus);
            ValueChanged += new System.EventHandler(ATNumericUpDownWithButton_ValueChanged);
        }

        public void updateButtons()
        {
            // Sizes of 0.1 or below, including the default 0, count as unset and leave the current
            // font in place.
            if (FontSizeNud > 0.1)
            {
                Font pFont = new Font(Font.FontFamily.Name, FontSizeNud, Font.Style, GraphicsUnit.Point, Font.GdiCharSet);
                // A Font equal to the current one is disposed rather than assigned, so repeated
                // calls do not replace an identical font.
                if (pFont.Equals(mpEditControl.Font)) pFont.Dispose(); else mpEditControl.Font = pFont;
                if (ButtonsCount > 0 && mpEditControl.Controls.Count > 0)
                {
                    // The spinner is hidden only when buttons are requested, and only once the
                    // inner control has child controls.
                    mpEditControl.Controls[0].Visible = false; // Hide up and down buttons
                }
            }
            if (FontSizeButton > 0.1)
            {
                // Returns early when enough buttons already exist, which also skips font creation
                // on every later resize.
                if (mpButtonControls.Count >= ButtonsCount)
                    return;
                // All buttons created in this pass share this single Font instance.
                Font buttonFont = new Font(this.Font.FontFamily.Name, FontSizeButton, Font.Style, GraphicsUnit.Point, Font.GdiCharSet);
                for (int X = mpButtonControls.Count; X < ButtonsCount; X++)
                {
                    ATButton bttn = new ATButton();
                    bttn.Font = buttonFont;
                    // With the default width of 20, button X = 2 sits at 2 + 2 * 21 = 44 pixels
                    // from the left.
                    bttn.Location = new Point(2 + X * (mnButtonWidth + 1), 2);
                    bttn.Margin = new System.Windows.Forms.Padding(0);
                    bttn.Name = "mpButtonControl" + X;
                    bttn.UseVisualStyleBackColor = true;
                    bttn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    bttn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(50, 130, 200);
                    bttn.BackColor = System.Drawing.SystemColors.ButtonFace;
                    Controls.Add(bttn);
                    bttn.BringToFront();
                    mpButtonControls.Add(bttn);
                }
            }
        }

        private void ATNumericUpDownWithButton_SizeChanged(object sender, EventArgs e)
        {
            setNUDproperties();
        }

        private void ATNumericUpDownWithButton_GotFocus(object sender, System.EventArgs e)
        {
            mpEditControl.Focus();
        }

        /// <summary>
        /// The two value handlers feed each other, and the loop stops because NumericUpDown raises
        /// ValueChanged only when the value actually differs. Both copy the outer range first, so a
        /// range changed since the last resize cannot put the value outside the inner one.
        /// </summary>
        private void ATNumericUpDownWithButton_ValueChanged(object sender, System.EventArgs e)
        {
            mpEditControl.Maximum = Maximum;
            mpEditControl.Minimum = Minimum;
            mpEditControl.Value = Value;

        }

        private void mpEditControl_ValueChanged(object sender, System.EventArgs e)
        {
            mpEditControl.Maximum = Maximum;
            mpEditControl.Minimum = Minimum;
            Value = mpEditControl.Value;
        }

        public void setNUDproperties()
        {
            updateButtons();
            mpEditControl.TextAlign = TextAlign;
            mpEditControl.DecimalPlaces = DecimalPlaces;
            mpEditControl.Increment = Increment;
            mpEditControl.Maximum = Maximum;
            mpEditControl.Minimum = Minimum;
            // With 2 buttons of width 20 the x offset is 2 * 21 - 18 + 4 = 28, and y centres the
            // inner control vertically, shifted down by 1 pixel.
            mpEditControl.Location = new Point(mpButtonControls.Count * (mnButtonWidth + 1) - 18 + 4,
                                               (Height - mpEditControl.Height) / 2 + 1);
            // Continuing the example, the width is Width - 42 - 4, so a 120-pixel control gives
            // 74.
            mpEditControl.Size = new System.Drawing.Size(Width - mpButtonControls.Count * (mnButtonWidth + 1) - 4,
                                                         mpEditControl.Height);
            mpEditControl.TextAlign = TextAlign;

            // The trailing ';' ensures the last label is terminated, so "A;B" splits into "A" and
            // "B".
            String str = ButtonsText + ';';
            int i = -1;
            foreach (ATButton bttn in mpButtonControls)
            {
                bttn.Size = new System.Drawing.Size(mnButtonWidth, Size.Height - 4);
                if ((i = str.IndexOf(';')) >= 0)
                {
                    // An empty segment, as in "A;;C", leaves that button's label unchanged. Once
                    // the segments run out, IndexOf returns -1 and the remaining buttons also keep
                    // their labels.
                    if (i > 0)
                        bttn.ButtonText = str.Substring(0, i);
                    str = str.Substring(i + 1);
                }
                bttn.Refresh();
            }
        }
    }
}
