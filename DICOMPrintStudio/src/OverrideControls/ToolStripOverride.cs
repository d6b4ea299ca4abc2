/*
 * Custom tool strip renderer that turns off rounded edges and draws no border. It paints a solid
 * black background behind a ToolStripButton that toggles on click and is currently checked, and
 * leaves every other button to the professional renderer's default look.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OverrideControls
{
    public class ToolStripOverride : ToolStripProfessionalRenderer
    {
        public ToolStripOverride()
        {
            RoundedEdges = false;
        }
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripButton button = e.Item as ToolStripButton;
            if ((button != null) && button.CheckOnClick && button.Checked)
            {
                Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
                e.Graphics.FillRectangle(Brushes.Black, bounds);
            }
            else
            {
                base.OnRenderButtonBackground(e);
            }
        }

    }
}
