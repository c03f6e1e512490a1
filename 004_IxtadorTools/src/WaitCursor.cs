/*
 * Shows the wait cursor for the whole application from construction until Dispose, then puts back
 * the cursor saved at construction, so wrap long work in a using block.
 */
using System;
using System.Windows.Forms;

namespace Ixtador.Tools
{
    /// <summary>
    /// Affiche le curseur d'attente jusqu'a l'appel de Dispose.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor m_PreviousCursor;

        public WaitCursor()
        {
            m_PreviousCursor = Cursor.Current;
            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Application.UseWaitCursor = false;
            Cursor.Current = m_PreviousCursor;
        }
    }
}
