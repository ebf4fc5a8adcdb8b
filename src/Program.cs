/*
 * Runs CR_ComputeOrder as the main form; the message loop, and the program, end when it closes.
 */
using System;
using System.Windows.Forms;
using ZENLEREX.Client.CR;

namespace ZENLEREX.Client
{
    /// <summary>
    /// 程序入口
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new CR_ComputeOrder());
        }
    }
}
