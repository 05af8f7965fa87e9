/*
 * Draws its ButtonText string on each paint, in the fore colour and font, centred on the control's
 * midpoint.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DalvoDex
{
	public class ATButton: Button
	{
		[Category("AT Button Properties"),
		Description("Button text")]
		public string ButtonText
		{
			get { return msButtonText; }
			set { msButtonText = value; }
		}

		private string msButtonText="";
		
		
		public ATButton()
		{
			this.Paint += new PaintEventHandler(ATButton_Paint);
			// Centring both ways makes the point passed to DrawString the middle of the text; a 75
			// by 23 button centres on (37, 11) after integer division.
			mSF = new StringFormat();
			mSF.LineAlignment = StringAlignment.Center;
			mSF.Alignment = StringAlignment.Center;
		}

		void ATButton_Paint(object sender, PaintEventArgs e)
		{
			using (SolidBrush pBrush = new SolidBrush(ForeColor))
				e.Graphics.DrawString(ButtonText, Font, pBrush, new PointF(Width / 2, Height / 2), mSF);
		}

		private StringFormat mSF;		
	}
}
