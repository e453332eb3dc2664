using System.Windows.Forms;
using System.Drawing;

namespace QUAVAREL.EssentialSQL.Utils
{
    /// <summary>
    /// ToolStripRenderer is used to change the method in which the toolstrip looks and renders.  The ColorToolStripRenderer simply
    /// overrides the OnRenderButtonBackground method to render a button to be brown when checked, and have the normal theme when
    /// not checked. 
    /// </summary>
    public class ColorToolStripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // The cast yields null for items that are not ToolStripButton; the next line assumes a
            // button.
            ToolStripButton button = e.Item as ToolStripButton;
            // Fills the whole button from its own origin, since the Graphics is local to the item.
            Rectangle r = new Rectangle(Point.Empty, button.Size);
            // A checked button gets a flat brown fill and skips the themed background, including
            // hover and pressed states.
            if (button.Checked)
                e.Graphics.FillRectangle(Brushes.Brown, r);
            else
                base.OnRenderButtonBackground(e);
        }
    }
}
