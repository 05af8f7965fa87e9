using System;
using System.Windows.Forms;
using DalvoDex;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// Starts the library's TestForm.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new TestForm());
        }
    }
}
