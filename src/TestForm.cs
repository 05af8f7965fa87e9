/*
 * Form holding a single ATNumericUpDownVertical control, built entirely by InitializeComponent.
 */
using System.Windows.Forms;

namespace DalvoDex
{
    public partial class TestForm : Form
    {
        #region Constructor

        public TestForm()
        {
            InitializeComponent();
        }
        #endregion
    }
}
