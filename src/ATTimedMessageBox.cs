/*
 * Shows a message dialog that closes itself after a given number of seconds, or when OK is
 * clicked. Callers call createTimer to start the countdown; its tick closes the form. The
 * FormClosed handler then runs destroyTimer, which stops and releases the timer.
 */
using System;
using System.Windows.Forms;

namespace DalvoDex
{
    public partial class ATTimedMessageBox : Form
    {
        #region Variables

        private Timer mTimerMessageBox;

        #endregion

        #region Constructor

        public ATTimedMessageBox()
        {
            InitializeComponent();
            this.FormClosed += new FormClosedEventHandler( ATTimedMessageBox_FormClosed );
        }

        #endregion

        #region Event Handlers

        private void btnOK_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void ATTimedMessageBox_FormClosed( object sender, FormClosedEventArgs e )
        {
            destroyTimer();
        }

        #endregion

        #region Timer routines

        public void createTimer( int nDurationSeconds )
        {
            mTimerMessageBox = new Timer();
            // Seconds become milliseconds, so a duration of 5 gives an interval of 5000.
            mTimerMessageBox.Interval = nDurationSeconds * 1000;
            mTimerMessageBox.Tick += new EventHandler( timer_Tick );
            mTimerMessageBox.Enabled = true;
        }

        public void destroyTimer()
        {
            // Returns early when no timer exists, so a second call, or a close without
            // createTimer, does nothing.
            if ( mTimerMessageBox == null )
                return;

            mTimerMessageBox.Enabled = false;
            mTimerMessageBox.Tick -= new EventHandler( timer_Tick );
            mTimerMessageBox.Dispose();
            mTimerMessageBox = null; 
        }

        private void timer_Tick( object sender, EventArgs e )
        {
            this.Close();
        }

        #endregion
    }
}
