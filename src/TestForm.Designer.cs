namespace DalvoDex
{
    partial class TestForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.atNumericUpDownVertical1 = new DalvoDex.ATNumericUpDownVertical();
            ( (System.ComponentModel.ISupportInitialize)( this.atNumericUpDownVertical1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // atNumericUpDownVertical1
            // 
            this.atNumericUpDownVertical1.FontSizeNud = 0F;
            this.atNumericUpDownVertical1.Location = new System.Drawing.Point( 88, 165 );
            this.atNumericUpDownVertical1.Name = "atNumericUpDownVertical1";
            this.atNumericUpDownVertical1.Size = new System.Drawing.Size( 120, 20 );
            this.atNumericUpDownVertical1.TabIndex = 0;
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 284, 261 );
            this.Controls.Add( this.atNumericUpDownVertical1 );
            this.Name = "TestForm";
            this.Text = "TestForm";
            ( (System.ComponentModel.ISupportInitialize)( this.atNumericUpDownVertical1 ) ).EndInit();
            this.ResumeLayout( false );
        }

        #endregion

        private ATNumericUpDownVertical atNumericUpDownVertical1;
    }
}
