/*
 * Starts the Windows Forms message loop with a new Form1 as main window.
 */
using System;
using System.Windows.Forms;

namespace Uart2Can
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
