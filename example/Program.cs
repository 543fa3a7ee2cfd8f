using System;
using System.Windows.Forms;
using Minotia.DocumentManagement.PACS;

namespace Example {
    /// <summary>
    /// Opens a window that shows the image at the URL given as the first argument
    /// </summary>
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            var form = new Form();
            form.Text = "PACS viewer";
            form.Width = 640;
            form.Height = 480;
            var viewer = new PACSViewerControl();
            viewer.Dock = DockStyle.Fill;
            form.Controls.Add(viewer);
            viewer.Url = new Uri(args[0]);
            Application.Run(form);
        }
    }
}
