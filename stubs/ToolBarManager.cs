// Stand-in for the rpaulo.toolbar toolbar manager (not available here): each added control gets
// its own strip docked at the top of the host, the latest strip on top. Only the members the
// program calls are here.
using System.Windows.Forms;

namespace rpaulo.toolbar
{
    public class ToolBarManager
    {
        private ScrollableControl host;

        public ToolBarManager(ScrollableControl host, Form form)
        {
            this.host = host;
        }

        /// <summary>
        /// Puts the control, docked as asked, in a new strip of the control's height at the top of
        /// the host, above the strips added before.
        /// </summary>
        public void AddControl(Control control, DockStyle dock)
        {
            Panel strip = new Panel();
            strip.Height = control.Height;
            strip.Dock = DockStyle.Top;
            control.Dock = dock;
            strip.Controls.Add(control);
            // The last child is docked first, so the newest strip takes the topmost place.
            host.Controls.Add(strip);
        }
    }
}
