using System.Windows.Input;

namespace Telvibex.Common.Wpf
{
    /// <summary>
    /// Zeigt, dass die Anwendung beschäftigt ist: Wartecursor von Start() bis Close()
    /// </summary>
    public class BusyIndicator
    {
        private readonly Cursor _previousCursor;

        private BusyIndicator()
        {
            // The previous override is restored by Close. Nested indicators must be closed in
            // reverse order, and a missing Close leaves the wait cursor on.
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public static BusyIndicator Start()
        {
            return new BusyIndicator();
        }

        public void Close()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
