// Stand-in for the WF2005 docking library: Content is a window the main form docks. Here the
// program shows these windows as plain MDI children of the main window, so the docking settings
// it assigns (which states are allowed, where to dock first, hide instead of close) are kept as
// properties and change nothing else.
using System;
using System.Windows.Forms;

namespace WF2005
{
    /// <summary>The ways a content window may be shown by the docking manager.</summary>
    [Flags]
    public enum ContentStates
    {
        Freezed = 1,
        Docked = 2,
        HideOnClose = 4,
        DockLeft = 8,
        DockRightAutoHide = 16,
        DockLeftAutoHide = 32,
        Float = 64,
        Report = 128
    }

    /// <summary>Where a content window asks to be docked when first shown.</summary>
    public enum DockState
    {
        DockLeft
    }

    public class Content : Form
    {
        private ContentStates _allowedStates;
        private bool _hideOnClose;
        private DockState _showHint;

        public ContentStates AllowedStates
        {
            get { return _allowedStates; }
            set { _allowedStates = value; }
        }

        public bool HideOnClose
        {
            get { return _hideOnClose; }
            set { _hideOnClose = value; }
        }

        public DockState ShowHint
        {
            get { return _showHint; }
            set { _showHint = value; }
        }
    }
}
