/*
 * Handles selection and dragging of EditableLabel notes on a canvas panel, keeping its state in
 * static fields shared by all notes. A mouse-down records each selected note's offset from the
 * cursor and sets Dragging; each mouse-move then places the selected notes at the cursor plus
 * their offset and stores their position as fractions of the canvas; mouse-up ends the drag. The
 * newText flag, set by NewTextNote and cleared by TextCreated, tells callers the next click should
 * create a note.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using DICOMPrintStudio.Data;
using DICOMPrintStudio;
using System.Resources;

namespace DICOMPrintStudio.Tapete
{
    public static class EditableLabelController
    {
        /// <summary>
        /// Set by any left mouse-down on a note and cleared on mouse-up; mouse-move does nothing
        /// while it is false.
        /// </summary>
        private static bool Dragging = false;
        private static bool newText = false;
        public static String fontFamily = "arial";
        public static float fontSize = 12;

        public static void NewTextNote()
        {
            newText = true;
            Cursor.Current = Cursors.IBeam;
        }

        public static Boolean IsNewTextNote()
        {
            return newText;
        }

        public static void TextCreated()
        {
            newText = false;
        }

        /// <summary>
        /// Ctrl and the note's state choose the branch: selected with Ctrl removes it from the
        /// selection, unselected without Ctrl makes it the only selection, unselected with Ctrl
        /// adds it, and selected without Ctrl keeps the current selection.
        /// </summary>
        public static void HandleMouseDownEvent(object sender, MouseEventArgs e, Panel ptCanvas, Point MousePosition, Keys ModifierKeys, List<EditableLabel> notesList)
        {
            EditableLabel noteControl = (EditableLabel)sender;
            if (e.Button == MouseButtons.Left)
            {
                // Cursor in canvas coordinates; each offset is the note's position minus this
                // point, so a note at Left 120 with the cursor at X 100 gets offset 20.
                Point pt = ptCanvas.PointToClient(MousePosition);
                if (noteControl.selected == true && ((ModifierKeys & Keys.Control) == Keys.Control))
                {
                    // Deselected before the loop, so it gets no new offset and stays in place
                    // while the others move.
                    noteControl.selected = false;

                    for (int i = 0; i < notesList.Count; i++)
                    {
                        EditableLabel note = (EditableLabel)notesList[i];
                        if (note.selected == true)
                        {
                            note.offset.X = note.Left - pt.X;
                            note.offset.Y = note.Top - pt.Y;
                        }
                    }
                    noteControl.Invalidate();
                }
                else if (noteControl.selected == false && ((ModifierKeys & Keys.Control) != Keys.Control))
                {
                    noteControl.offset.X = noteControl.Left - pt.X;
                    noteControl.offset.Y = noteControl.Top - pt.Y;

                    for (int i = 0; i < notesList.Count; i++)
                    {
                        EditableLabel note = (EditableLabel)notesList[i];
                        // Clears every note, this one included, before selecting only this one.
                        note.selected = false;
                        note.Invalidate();
                    }
                    noteControl.selected = true;
                    
                    noteControl.Invalidate();
                }
                else if (((ModifierKeys & Keys.Control) == Keys.Control))
                {
                    noteControl.selected = true;

                    for (int i = 0; i < notesList.Count; i++)
                    {
                        EditableLabel note = (EditableLabel)notesList[i];
                        if (note.selected == true)
                        {
                            note.offset.X = note.Left - pt.X;
                            note.offset.Y = note.Top - pt.Y;
                            note.Invalidate();
                        }
                    }
                    noteControl.Invalidate();
                }
                else
                {
                    // Reached only when the note is already selected and Ctrl is up: the selection
                    // is kept and all selected notes move together.
                    for (int i = 0; i < notesList.Count; i++)
                    {
                        EditableLabel note = (EditableLabel)notesList[i];
                        if (note.selected == true)
                        {
                            note.offset.X = note.Left - pt.X;
                            note.offset.Y = note.Top - pt.Y;
                        }
                    }
                }

                // Set for any left click, including a Ctrl-click that just deselected this note.
                Dragging = true;
            }

        }

        public static void HandleMouseUpEvent(object sender, MouseEventArgs e)
        {
            EditableLabel noteControl = (EditableLabel)sender;
            if (Dragging == true)
            {
                Dragging = false;
            }
        }

        public static void HandleMouseMoveEvent(object sender, MouseEventArgs e, Panel ptCanvas, Point MousePosition, List<EditableLabel> notesList)
        {
            if (Dragging == true)
            {
                Point pt = ptCanvas.PointToClient(MousePosition);

                for (int i = 0; i < notesList.Count; i++)
                {
                    EditableLabel note = (EditableLabel)notesList[i];
                    if (note.selected == true)
                    {
                        note.Left = pt.X + note.offset.X;

                        // Fraction of canvas width: Left 150 on a 600-pixel canvas gives 0.25;
                        // float division by a zero width gives a non-finite value instead of an
                        // exception.
                        note.percentLeft = (float)note.Left / ptCanvas.Width;

                        note.Top = pt.Y + note.offset.Y;

                        note.percentTop = (float)note.Top / ptCanvas.Height;
                    }
                    // Every note is invalidated, selected or not.
                    note.Invalidate();

                }

            }
        }

        public static void RemoveAll(Panel ptCanvas, List<EditableLabel> notesList)
        {
            // Each note leaves the canvas before it is disposed; the list is cleared only after
            // the loop, so indices stay valid while it runs.
            for (int i = 0; i < notesList.Count; i++)
            {
                EditableLabel nControl = (EditableLabel)notesList[i];
                ptCanvas.Controls.Remove(nControl);
                notesList[i].Dispose();
            }
            notesList.Clear();
        }

        public static float GetTextWidthPercent(string fontFace, float fontSize, string text, int filmWidthMillimeter)
        {
            SizeF stringSize = new SizeF();    

            Font f = new Font(fontFace, fontSize);    

            using (Bitmap b = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    // Measured in pixels of the bitmap and made millimetres: Mono's GDI+ measures a
                    // string in pixels whatever the page unit.
                    g.PageUnit = GraphicsUnit.Pixel;

                    stringSize = g.MeasureString(text, f);
                    // Pixels to millimetres at the bitmap's horizontal DPI: 96 pixels at 96 DPI is
                    // 25.4 mm.
                    stringSize.Width = stringSize.Width * 25.4f / g.DpiX;
                }
            }
            f.Dispose();

            // Share of the film width: 25.4 mm on 254 mm film gives 0.1; a zero film width gives a
            // non-finite result instead of an exception.
            return stringSize.Width / filmWidthMillimeter;
        }
    }
}
