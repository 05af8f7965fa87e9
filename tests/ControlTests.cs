/*
 * Exercises the WinForms controls on live forms and bitmaps: where ATButton paints its text, how
 * ATCollapsiblePanel collapses and lights its status, how the two numeric up-down variants mirror
 * value and range into their inner mpEditControl, and how ATTimedMessageBox closes. Each test
 * builds its own controls, often shows a form so layout runs, then drives them through inner
 * fields such as mpExpandCollapseControl and asserts exact sizes, positions or pixels.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono keeps one display connection, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalvoDex.Tests
{
	public class ATButtonTests
	{
		[Fact]
		public void ButtonTextIsPaintedCentred()
		{
			using (ATButton button = new ATButton())
			using (Bitmap bmp = new Bitmap(120, 40))
			{
				button.Size = new Size(120, 40);
				button.ForeColor = Color.Red;
				button.Font = new Font(FontFamily.GenericSansSerif, 12);
				button.ButtonText = "WWWW";
				button.DrawToBitmap(bmp, new Rectangle(0, 0, 120, 40));

				// Bounding box of the red pixels; the -1 starts let the first assert catch a
				// bitmap with no red at all.
				int minX = int.MaxValue, maxX = -1, minY = int.MaxValue, maxY = -1;
				for (int x = 0; x < bmp.Width; x++)
					for (int y = 0; y < bmp.Height; y++)
					{
						Color c = bmp.GetPixel(x, y);
						// Loose thresholds so anti-aliased edge pixels of the red text still
						// count, while pixels that are not mainly red are skipped.
						if (c.R > 150 && c.G < 100 && c.B < 100)
						{
							minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
							minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
						}
					}
				Assert.True(maxX > minX, "no text painted");
				// The box centre must lie within 3 pixels of 60, the middle of 120 across, and
				// within 4 of 20, the middle of 40 down.
				Assert.InRange((minX + maxX) / 2, 57, 63);
				Assert.InRange((minY + maxY) / 2, 16, 24);
			}
		}
	}

	public class ATCollapsiblePanelTests
	{
		[Fact]
		public void ClickCollapsesAndExpandsMovingSiblingsBelow()
		{
			using (Form form = new Form())
			{
				form.ClientSize = new Size(300, 400);
				ATCollapsiblePanel panel = new ATCollapsiblePanel();
				panel.BottomMarginOffset = 4;
				panel.Location = new Point(10, 10);
				form.Controls.Add(panel);
				// As in a designer-made form: the designer's Size, then the autoscale.
				panel.Size = new Size(200, 140);
				panel.Size = new Size(200, 150);

				TextBox below = new TextBox { Location = new Point(10, 200) };
				PictureBox picture = new PictureBox { Location = new Point(220, 200) };
				Button anchored = new Button { Location = new Point(10, 300), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
				form.Controls.AddRange(new Control[] { below, picture, anchored });
				form.Show();

				panel.mpExpandCollapseControl.PerformClick();
				Assert.False(panel.Expanded);
				Assert.IsType<Bitmap>(panel.mpExpandCollapseControl.BackgroundImage);
				// The collapsed height of 34 includes the 4 set as BottomMarginOffset; the panel
				// lost 150 - 34 = 116 pixels, so the textbox below moves from 200 to 84.
				Assert.Equal(28 + 2 + 4, panel.Height);
				Assert.Equal(200 - (150 - 34), below.Top);
				// The picture box at x 220 lies right of the panel's span of 10 to 210, and the
				// button is bottom-anchored; the test expects neither to move.
				Assert.Equal(200, picture.Top);
				Assert.Equal(300, anchored.Top);

				panel.mpExpandCollapseControl.PerformClick();
				Assert.True(panel.Expanded);
				// Expanding restores 150, the last size set rather than 140, and puts the textbox
				// back at 200.
				Assert.Equal(150, panel.Height);
				Assert.Equal(200, below.Top);
				Assert.Equal(200, picture.Top);
				Assert.Equal(300, anchored.Top);
			}

			// Sized once, in code: collapsing keeps that size to restore and moves siblings up.
			using (Form form = new Form())
			{
				ATCollapsiblePanel panel = new ATCollapsiblePanel();
				TextBox below = new TextBox { Location = new Point(0, 200) };
				form.Controls.AddRange(new Control[] { panel, below });
				panel.Size = new Size(200, 150);
				form.Show();

				panel.mpExpandCollapseControl.PerformClick();
				// Here the textbox rises by 120, so this panel collapses to 150 - 120 = 30.
				Assert.Equal(200 - 120, below.Top);
				panel.mpExpandCollapseControl.PerformClick();
				Assert.Equal(150, panel.Height);
				Assert.Equal(200, below.Top);
			}
		}

		[Fact]
		public void SetStatusColoursTheLight()
		{
			using (ATCollapsiblePanel panel = new ATCollapsiblePanel())
			{
				panel.setStatus(ATCollapsiblePanel.PanelStatus.psOn);
				Assert.Equal(panel.StatusOnColor, panel.mpStatusControl.BackColor);
				panel.setStatus(ATCollapsiblePanel.PanelStatus.psOff);
				Assert.Equal(panel.StatusOffColor, panel.mpStatusControl.BackColor);
				panel.setStatus(ATCollapsiblePanel.PanelStatus.psSpecial);
				Assert.Equal(panel.StatusSpecialColor, panel.mpStatusControl.BackColor);
			}
		}
	}

	public class ATNumericUpDownTests
	{
		/// <summary>
		/// A range changed with no resize reaches the inner field with the next value, either way.
		/// </summary>
		private static void RangeChangedWithoutResizeReachesInner(NumericUpDown nud, NumericUpDown inner)
		{
			// Value 3000 fits the raised maximum and is copied inward; after the maximum drops to
			// 3500, 4000 put into the inner field comes out on the outer control as 3500.
			nud.Maximum = 5000;
			nud.Value = 3000;
			Assert.Equal(3000, inner.Value);
			nud.Maximum = 3500;
			inner.Value = 4000;
			Assert.Equal(3500, nud.Value);
		}

		[Fact]
		public void VerticalInTestFormMirrorsValueAndCopiesRangeOnResize()
		{
			using (TestForm form = new TestForm())
			{
				ATNumericUpDownVertical nud = form.Controls.OfType<ATNumericUpDownVertical>().Single();
				form.Show();

				nud.Value = 5;
				Assert.Equal(5, nud.mpEditControl.Value);
				nud.mpEditControl.Value = 7;
				Assert.Equal(7, nud.Value);

				// Range and decimal places are checked after Width changes, so the resize has run.
				nud.Maximum = 1000;
				nud.DecimalPlaces = 2;
				nud.Width = 80;
				Assert.Equal(1000, nud.mpEditControl.Maximum);
				Assert.Equal(2, nud.mpEditControl.DecimalPlaces);
				// The inner field ends where the outer spin buttons begin.
				Assert.Equal(-14, nud.mpEditControl.Left);
				Assert.Equal(80 - 18, nud.mpEditControl.Right);
				RangeChangedWithoutResizeReachesInner(nud, nud.mpEditControl);
			}
		}

		[Fact]
		public void WithButtonMakesCaptionedButtonsAndMirrorsValue()
		{
			using (Form form = new Form())
			{
				ATNumericUpDownWithButton nud = new ATNumericUpDownWithButton();
				nud.ButtonsCount = 3;
				nud.FontSizeButton = 8;
				// Captions split on ';', so the empty middle part leaves the second button without
				// text.
				nud.ButtonsText = "a;;c";
				nud.Maximum = 500;
				nud.DecimalPlaces = 1;
				form.Controls.Add(nud);
				nud.Width = 200;

				Assert.Equal(3, nud.mpButtonControls.Count);
				// Buttons are 20 wide and step by 21 from 2: 2, 23, 44.
				Assert.Equal(new[] { 2, 23, 44 }, nud.mpButtonControls.Select(b => b.Left));
				Assert.Equal(new[] { "a", "", "c" }, nud.mpButtonControls.Select(b => b.ButtonText));
				Assert.All(nud.mpButtonControls, b => Assert.Equal(new Size(20, nud.Height - 4), b.Size));
				// The inner field starts at 3 * 21 - 18 + 4 = 49 and is 200 - 63 - 4 = 133 wide.
				Assert.Equal(3 * 21 - 18 + 4, nud.mpEditControl.Left);
				Assert.Equal(200 - 3 * 21 - 4, nud.mpEditControl.Width);
				Assert.Equal(500, nud.mpEditControl.Maximum);
				Assert.Equal(1, nud.mpEditControl.DecimalPlaces);

				nud.Value = 250;
				Assert.Equal(250, nud.mpEditControl.Value);
				nud.mpEditControl.Value = 12.5m;
				Assert.Equal(12.5m, nud.Value);
				RangeChangedWithoutResizeReachesInner(nud, nud.mpEditControl);
			}
		}
	}

	public class ATTimedMessageBoxTests
	{
		[Fact]
		public void MessageBoxClosesByTimer()
		{
			using (ATTimedMessageBox box = ATUtil.getMessageBox1("Saved", "Note", 300))
			{
				Assert.Equal("Saved", box.lblMessage.Text);
				Assert.Equal("Note", box.Text);
				Assert.Equal(300, box.Width);

				// A one-second timer; ShowDialog blocks until the box closes, and the 0.5 to 10
				// second window leaves room for scheduling delay.
				box.createTimer(1);
				DateTime start = DateTime.Now;
				box.ShowDialog();
				Assert.InRange((DateTime.Now - start).TotalSeconds, 0.5, 10);
			}
		}

		[Fact]
		public void OkButtonClosesAndZeroSecondsIsRefused()
		{
			using (ATTimedMessageBox box = ATUtil.getMessageBox1("Saved", "Note", 300))
			{
				// Clicking OK once the dialog is shown lets ShowDialog return with no timer.
				box.Shown += (s, e) => ((Button)box.Controls["btnOK"]).PerformClick();
				box.ShowDialog();
				Assert.False(box.Visible);

				Assert.Throws<ArgumentOutOfRangeException>(() => box.createTimer(0));
			}
		}
	}
}
