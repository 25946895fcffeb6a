/*
 * Uses a Windows Forms timer, which ticks on the UI thread every 20 ms while any message loop
 * runs, including the one a modal box pumps. Each tick reads a visible MessageBoxForm's private
 * text and button fields by reflection, records the text, then sets DialogResult, which closes the
 * box and lets the code under test continue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PGAdmin.Tests
{
    /// <summary>
    /// Answers the message boxes a screen shows while the test drives it, and keeps their texts.
    /// Questions get the queued answers in turn, then Yes; other boxes are closed with OK.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Queue<DialogResult> qAnswers;
        private readonly Timer tmrAnswer = new Timer();

        public MessageBoxes(params DialogResult[] answers)
        {
            qAnswers = new Queue<DialogResult>(answers);
            tmrAnswer.Interval = 20;
            tmrAnswer.Tick += delegate { Answer(); };
            tmrAnswer.Start();
        }

        public string Last
        {
            get { return Texts.Count > 0 ? Texts[Texts.Count - 1] : null; }
        }

        private void Answer()
        {
            // ToList takes a snapshot of the forms first, because closing boxes changes
            // Application.OpenForms while the loop walks it.
            foreach (Form frmBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
            {
                Texts.Add(Field<string>(frmBox, "msgbox_text"));
                MessageBoxButtons buttons = Field<MessageBoxButtons>(frmBox, "msgbox_buttons");
                bool blnQuestion = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel;
                // Example: new MessageBoxes(DialogResult.No) answers the first Yes/No box with No
                // and every later one with Yes.
                frmBox.DialogResult = blnQuestion ? (qAnswers.Count > 0 ? qAnswers.Dequeue() : DialogResult.Yes) : DialogResult.OK;
            }
        }

        private static T Field<T>(Form frmBox, string strName)
        {
            return (T)frmBox.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frmBox);
        }

        public void Dispose()
        {
            tmrAnswer.Stop();
            tmrAnswer.Dispose();
        }
    }
}
