/*
 * Starts the Windows Forms application by running the sAA63 form on an STA thread.
 */
using System;
using System.Windows.Forms;
namespace sAA63
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new sAA63());
        }
    }
}
