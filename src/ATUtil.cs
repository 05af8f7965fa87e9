/*
 * Builds an ATTimedMessageBox with the given message, title and width, and returns it without
 * showing it.
 */
using System.Windows.Forms;

namespace DalvoDex
{
    public class ATUtil
    {
        public static ATTimedMessageBox getMessageBox1(string sMessage, string sTitle, int nWidth)
        {

            ATTimedMessageBox messageBox = new ATTimedMessageBox();
            messageBox.lblMessage.Text = sMessage;
            messageBox.Text = sTitle;
            messageBox.Width = nWidth; 

            return messageBox;
        }
    }
}
