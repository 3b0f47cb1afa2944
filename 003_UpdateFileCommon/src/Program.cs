using System;
using System.Windows.Forms;

namespace UpdateFileCommon
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form form = new UpdateForm();
            Application.Run(form);
        }
    }
}
