// Stand-in for the Windows Notepad: a window that shows the text of the file it is given, and
// nothing more, so that ListCreateForm's "Open list file to preview" works on these machines.
using System;
using System.IO;
using System.Windows.Forms;

namespace Notepad
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            TextBox text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.Dock = DockStyle.Fill;
            text.Text = File.ReadAllText(args[0]);

            Form form = new Form();
            form.Text = Path.GetFileName(args[0]) + " - Notepad";
            form.Controls.Add(text);

            Application.Run(form);
        }
    }
}
