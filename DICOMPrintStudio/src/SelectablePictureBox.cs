/*
 * PictureBox variant that can take keyboard focus and shows it. The Selectable style and TabStop
 * let it be tabbed to, and a mouse press gives it focus. Enter and Leave invalidate it so OnPaint
 * redraws, and while it is focused a focus rectangle is drawn 2 pixels inside the client area over
 * the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class SelectablePictureBox : PictureBox
{
    public SelectablePictureBox()
    {
        this.SetStyle(ControlStyles.Selectable, true);
        this.TabStop = true;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        this.Focus();

        base.OnMouseDown(e);
    }

    protected override void OnEnter(EventArgs e)
    {
        this.Invalidate();
        base.OnEnter(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
    }
    protected override void OnLeave(EventArgs e)
    {
        this.Invalidate();
        base.OnLeave(e);
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
        base.OnPaint(pe);
        if (this.Focused)
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-2, -2);
            ControlPaint.DrawFocusRectangle(pe.Graphics, rect);
        }
    }
}
