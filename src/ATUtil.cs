using System.Windows.Forms;

namespace DalvoDex
{
    public class ATUtil
    {
        /// <summary>
        /// Only prepares the dialog with message, title and width; the caller must show it.
        /// </summary>
        public static ATTimedMessageBox getMessageBox1(string sMessage, string sTitle, int nWidth)
        {

            ATTimedMessageBox messageBox1 = new ATTimedMessageBox();
            messageBox1.lblMessage.Text = sMessage;
            messageBox1.Text = sTitle;
            messageBox1.Width = nWidth; 

            return messageBox1;
        }
    }
}
