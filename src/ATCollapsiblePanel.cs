/*
 * Shows a panel whose top strip holds a caption label, a coloured status button, a settings button
 * and an expand/collapse button, and which can shrink to that strip and grow back. The settings
 * and expand buttons both flip Expanded and call expandCollapse, which resizes the panel and moves
 * the sibling controls below it by the same height difference. The SizeChanged handler lays out
 * the strip from the current property values. That handler or the first collapse saves the height
 * to restore in mOriginalSize. Property setters only store values, and nothing changes on screen
 * until a resize or an expandCollapse call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using DalvoDex.Properties;

namespace DalvoDex
{
	public class ATCollapsiblePanel: Panel
	{
		/// <summary>
		/// setStatus maps each value to one colour: psOff to StatusOffColor, psOn to StatusOnColor,
		/// psSpecial to StatusSpecialColor.
		/// </summary>
		public enum PanelStatus
		{
			psOff,
			psOn,
			psSpecial
		}

        /// <summary>
        /// The header children are created in the constructor, but their positions are set only by
        /// the SizeChanged handler.
        /// </summary>
        public Panel mpHeaderContainerControl;
		public Label mpLabelControl;
		public Button mpStatusControl;
        public Button mpSettingsControl;
        public Button mpExpandCollapseControl;

		[Description("Expanded"),
		Category("Collapsible Panel Properties")]
		public bool Expanded
		{
			// Setting this alone neither resizes nor moves anything; expandCollapse must run
			// afterwards, as both click handlers do.
			get { return mbExpanded; }
			set { mbExpanded = value; }
		}

        [Description("Expand control visible"),
        Category("Collapsible Panel Properties")]
        public bool ExpandVisible
        {
            get { return mbExpandVisible; }
            set { mbExpandVisible = value; }
        }

        /// <summary>
        /// Added to the collapsed height, which is HeaderHeight + 2 + this; with the defaults that
        /// is 28 + 2 + 0 = 30.
        /// </summary>
        [Description("Bottom margin offset"),
        Category("Collapsible Panel Properties")]
        public int BottomMarginOffset
        {
            get { return mnBottomMarginOffset; }
            set { mnBottomMarginOffset = value; }
        }
        
		[Description("Header height"),
		Category("Collapsible Panel Properties")]
		public int HeaderHeight
		{
			// Sets both the strip height and the centring of each header child: child y =
			// (HeaderHeight - child height) / 2.
			get { return mnHeaderHeight; }
			set {mnHeaderHeight= value;}
		}

		[Description("Header text"),
		Category("Collapsible Panel Properties")]
		public string HeaderText
		{
			get { return msHeaderText; }
			set { msHeaderText = value; }
		}

		[Description("Header color"),
		Category("Collapsible Panel Properties")]
		public Color HeaderColor
		{
			get { return mcHeaderColor; }
			set { mcHeaderColor = value; }
		}

		[Description("Status control visible"),
		Category("Collapsible Panel Properties")]
		public bool StatusVisible
		{
			// Applied to the status button only in the SizeChanged handler.
			get { return mbStatusVisible; }
			set
			{
				mbStatusVisible = value;
			}
		}

		[Description("Color for status control when it is on"),
		Category("Collapsible Panel Properties")]
		public Color StatusOnColor
		{
			// The status colours are read when setStatus runs, so a new colour shows at the next
			// setStatus call or resize.
			get { return mcStatusOnColor; }
			set
			{
				mcStatusOnColor = value;
			}
		}

		[Description("Color for status control when it is off"),
		Category("Collapsible Panel Properties")]
		public Color StatusOffColor
		{
			get { return mcStatusOffColor; }
			set
			{
				mcStatusOffColor = value;
			}
		}

		[Description("Color for status special control"),
		Category("Collapsible Panel Properties")]
		public Color StatusSpecialColor
		{
			get { return mcStatusSpecialColor; }
			set
			{
				mcStatusSpecialColor= value;
			}
		}

		/// <summary>
		/// Height restored on expand; while it is still empty, expanding swaps only the button
		/// image.
		/// </summary>
		private Size mOriginalSize=Size.Empty;
		/// <summary>
		/// The state expandCollapse last acted on; it starts equal to mbExpanded, so nothing
		/// happens until Expanded differs from it.
		/// </summary>
		private bool mbPreviousExpanded=true;
		private bool mbExpanded = true;
        private bool mbExpandVisible = true;
		private int mnHeaderHeight=28;
		private string msHeaderText = "Header text";
		private Color mcHeaderColor = SystemColors.ControlLight;
		private bool mbStatusVisible=true;
		private Color mcStatusOnColor = Color.LimeGreen;
		private Color mcStatusOffColor = Color.OrangeRed;
		private Color mcStatusSpecialColor = Color.Yellow;

		public ATCollapsiblePanel()
		{
            
            this.mpHeaderContainerControl = new System.Windows.Forms.Panel();
            this.mpHeaderContainerControl.Location = new System.Drawing.Point(0, 0);
            this.mpHeaderContainerControl.Name = "mpHeaderContainerControl";

			Controls.Add(this.mpHeaderContainerControl);

			mpLabelControl = new Label();
			// The label height of 16 drives its centring: (28 - 16) / 2 = 6 from the top of the
			// strip.
			mpLabelControl.Size = new Size(100, 16);
			mpLabelControl.Name = "mpLabelControl";
			mpHeaderContainerControl.Controls.Add(this.mpLabelControl);

			mpStatusControl = new Button();
			// With the default header the status button sits at y = (28 - 9) / 2 + 1 = 10.
			mpStatusControl.Size = new Size(10, 9);
			mpStatusControl.Name = "mpStatusControl";
			mpHeaderContainerControl.Controls.Add(this.mpStatusControl);

            this.mpSettingsControl = new Button();
            mpSettingsControl.FlatAppearance.BorderSize = 0;
            mpSettingsControl.FlatStyle = FlatStyle.Flat;
            mpSettingsControl.Name = "mpSettingsControl";
            mpSettingsControl.Margin = new Padding(0);
            mpSettingsControl.Size = new System.Drawing.Size(18, 18);
            mpSettingsControl.BackgroundImageLayout = ImageLayout.Stretch;
            mpSettingsControl.UseVisualStyleBackColor = true;

            mpSettingsControl.BackgroundImage = Properties.Resources.settings;
            mpSettingsControl.Click += new EventHandler(mpSettingsControl_Click);
            mpHeaderContainerControl.Controls.Add(this.mpSettingsControl);

            mpExpandCollapseControl = new Button();
            mpExpandCollapseControl.FlatAppearance.BorderSize = 0;
            mpExpandCollapseControl.FlatStyle = FlatStyle.Flat;
            mpExpandCollapseControl.Name = "mpExpandCollapseControl";
            mpExpandCollapseControl.Margin = new Padding(0);
            mpExpandCollapseControl.Size = new Size(16, 16);
            mpExpandCollapseControl.BackgroundImageLayout = ImageLayout.Stretch;
            mpExpandCollapseControl.UseVisualStyleBackColor = true;

            mpExpandCollapseControl.Click += new EventHandler(mpExpandCollapseControl_Click);
            mpHeaderContainerControl.Controls.Add(this.mpExpandCollapseControl);

			// Expanded and mbPreviousExpanded both start true, so this returns at once; the expand
			// button's image is first set by a toggle or a forced call.
			expandCollapse(false);

			// Subscribed only after every child exists, because the handler positions and colours
			// all of them.
			SizeChanged += new EventHandler(ATCollapsiblePanel_SizeChanged);
		}

        void mpExpandCollapseControl_Click(object sender, EventArgs e)
        {
            // Toggle first, then apply: expandCollapse compares the new value with
            // mbPreviousExpanded.
            Expanded = !Expanded;
            expandCollapse(false);
        }

        void mpSettingsControl_Click(object sender, EventArgs e)
        {
            // Performs the same toggle as the expand button.
            Expanded = !Expanded;
            expandCollapse(false);
        }

		/// <summary>
		/// The first size change is skipped and the second is taken as mOriginalSize, the height
		/// restored on expand, unless a collapse has taken it first. Every change lays out the header
		/// again from the current properties, so header text, colour and visibility changes appear
		/// only after a resize.
		/// </summary>
		private void ATCollapsiblePanel_SizeChanged(object sender, EventArgs e)
		{
			// The first size change only sets this flag; mOriginalSize is taken from the second
			// one.
			if (!mbInitialPositionSet)
			{
				mbInitialPositionSet = true;
			}
			else
			{
				if (!mbInitialSizeSet)
				{
					mbInitialSizeSet = true;
					mOriginalSize = Size;
				}
			}
			mpHeaderContainerControl.Size = new Size(Size.Width, HeaderHeight);
			mpHeaderContainerControl.BackColor = HeaderColor;

			// x 25 places the label just right of the settings button, which spans x 3 to 21.
			mpLabelControl.Location = new Point(25, (HeaderHeight - mpLabelControl.Height) / 2);
			mpLabelControl.Text = HeaderText;
			mpLabelControl.BackColor = HeaderColor;

			mpSettingsControl.Location = new Point(3, (HeaderHeight - mpSettingsControl.Height) / 2);

			// Right-aligned from the panel width: at width 200 the status button starts at 165 and
			// the expand button at 179, ending at 195.
			mpStatusControl.Location = new Point(Size.Width - 35, (HeaderHeight - mpStatusControl.Height) / 2+1);
			mpStatusControl.FlatStyle = FlatStyle.Flat;
			mpStatusControl.FlatAppearance.BorderColor = Color.Gray;
			mpStatusControl.Visible = StatusVisible;
			// Re-applying the current status lets changed status colours appear on resize.
			setStatus(meStatusOn);

            mpExpandCollapseControl.Location = new Point(Size.Width - 21, (HeaderHeight - mpExpandCollapseControl.Height) / 2);
            mpExpandCollapseControl.Visible = ExpandVisible;
		}

		public void expandCollapse(bool bForce)
		{
			// Acts only when Expanded differs from the last applied state, unless bForce is set.
			if ((mbPreviousExpanded == Expanded) && (!bForce)) return;

			mbPreviousExpanded = Expanded;
			if (Expanded)
			{
                mpExpandCollapseControl.BackgroundImage = Properties.Resources.collapse;
				if (mOriginalSize.IsEmpty) return;
				int nYl, nDeltaH;
				// nYl is the bottom edge before growing, and nDeltaH is the growth: a 30-high
				// panel at y 100 restoring to 200 gives nYl 130 and nDeltaH 170, so a sibling at y
				// 140 moves to 310.
				nYl = Location.Y + Size.Height;
				nDeltaH = mOriginalSize.Height - Size.Height;
                Size = mOriginalSize; 
				if (Parent != null)
				{
					foreach (Control ctrl in Parent.Controls)
					{
						// Skips PictureBoxes, bottom-anchored controls and anything not strictly
						// below the old bottom edge, including this panel itself.
						if ((ctrl.GetType() != typeof(PictureBox)) && ((ctrl.Anchor & AnchorStyles.Bottom) == 0) && ctrl.Location.Y > nYl)
						{
							ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y + nDeltaH);
						}
					}
				}
            }
			else
			{
				mpExpandCollapseControl.BackgroundImage = Properties.Resources.expand;
				// A panel collapsed before the second size change keeps its current size to restore.
				if (!mbInitialSizeSet)
				{
					mbInitialSizeSet = true;
					mOriginalSize = Size;
				}
				// Shrinks to the header strip plus 2 and the bottom margin offset.
				Size = new Size(Size.Width, HeaderHeight + 2 + BottomMarginOffset);
				int nYl, nDeltaH;
				// Measured after shrinking, so this mirrors the expand case: original height 200
				// at y 100 collapsing to 30 gives nYl 130 and nDeltaH 170, and a sibling at 310
				// returns to 140.
				nYl = Location.Y + Size.Height;
				nDeltaH = mOriginalSize.Height - Size.Height;
				if (Parent != null)
				{
					foreach (Control ctrl in Parent.Controls)
					{
						if ((ctrl.GetType() != typeof(PictureBox)) && ((ctrl.Anchor & AnchorStyles.Bottom) == 0) && ctrl.Location.Y > nYl)
						{
							ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y - nDeltaH);
						}
					}
				}
            }
		}

		public void setStatus(PanelStatus status)
		{
			// The status is stored before colouring so the SizeChanged handler can apply it again
			// later.
			meStatusOn= status;
			if (meStatusOn== PanelStatus.psOff)
				mpStatusControl.BackColor = StatusOffColor;
			else if (meStatusOn== PanelStatus.psOn)
				mpStatusControl.BackColor = StatusOnColor;
			else if (meStatusOn == PanelStatus.psSpecial)
				mpStatusControl.BackColor = StatusSpecialColor;
		}

		/// <summary>
		/// Starts as psOff, so the button shows StatusOffColor at the first layout.
		/// </summary>
		private PanelStatus meStatusOn=PanelStatus.psOff;

		/// <summary>
		/// Together these two flags skip the first size change and capture the second.
		/// </summary>
		private bool mbInitialPositionSet=false;
		private bool mbInitialSizeSet = false;
        private int mnBottomMarginOffset = 0;
	}
}
