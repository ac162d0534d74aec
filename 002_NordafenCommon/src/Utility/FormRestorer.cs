/*
 * Keeps a form's window state and last normal-state bounds in step with the form, and can apply a
 * saved state and bounds back to it. Assigning Form unhooks any previous form and hooks Resize,
 * Move and FormClosed. Each of these refreshes State, and also Bounds while the window is normal.
 * If bounds were saved earlier, for example by RestoreTo before a form was attached, assigning a
 * form applies them at once. PreferredState follows State but never takes Minimized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nordafen.Common.Utility
{
    public class FormRestorer
    {
        public FormWindowState State
        {
            get
            {
                // With a live form, the getter reads and caches the form's current state, so the
                // last value is still available after the form is disposed.
                if (FormCanBeUsed)
                    _state = _form.WindowState;
                return _state;
            }
            private set
            {
                _state = value;
                PreferredState = value;
            }
        }

        /// <summary>
        /// Will be used for State, if not Minimized, otherwise we'll revert back to the last saved State.
        /// </summary>
        public FormWindowState PreferredState
        {
            get { return _preferredState; }
            // Minimized is ignored, so the last non-minimized state remains.
            set { if (value != FormWindowState.Minimized) _preferredState = value; }
        }
        
        public Rectangle Bounds { get { return _bounds; } }
        public Form Form
        {
            get { return _form; }
            set
            {
                if (_form != null)
                {
                    _form.Resize -= OnResize;
                    _form.Move -= OnMove;
                    _form.FormClosed -= OnClosed;
                }

                _form = value;
                _form.Resize += OnResize;
                _form.Move += OnMove;
                _form.FormClosed += OnClosed;

                if (!_bounds.IsEmpty)
                    RestoreTo(_state, _bounds);
            }
        }
        
        private Form _form;
        private FormWindowState _state = FormWindowState.Normal;
        private Rectangle _bounds = Rectangle.Empty;
        private FormWindowState _preferredState = FormWindowState.Normal;
        private bool FormCanBeUsed { get { return _form != null && !_form.IsDisposed; } }

        public FormRestorer()
        {
        }

        public FormRestorer(Form form)
        {
            Form = form;
        }

        public void RestoreTo(FormWindowState state, Rectangle bounds)
        {
            // State and bounds are stored even when no usable form is attached, so a later Form
            // assignment can apply them.
            State = state;
            _bounds = bounds;

            if (!FormCanBeUsed)
                return;

            // Switching to Normal first makes the DesktopBounds assignment below set the
            // normal-window rectangle.
            _form.WindowState = FormWindowState.Normal;
            _form.StartPosition = FormStartPosition.WindowsDefaultBounds;
            // Saved bounds are used for placement only if they overlap the working area of some
            // screen. Otherwise Windows picks the location and only the saved size is kept, for
            // example when the bounds lie on a screen that no longer exists.
            if (IsOnAnyScreen(bounds) && !bounds.IsEmpty)
            {
                _form.StartPosition = FormStartPosition.Manual;
                _form.DesktopBounds = bounds;
            }
            else
            {
                _form.StartPosition = FormStartPosition.WindowsDefaultLocation;
                if (!bounds.IsEmpty)
                    _form.Size = bounds.Size;
            }

            //If our size isn't reasonable, these might have no effect
            if (state != FormWindowState.Minimized) //why would anyone's state on close be minimized?
                _form.WindowState = state;

            // Records the outcome at once, because the assignments above may not produce the
            // requested state.
            TrackWindowState();
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            //capture the current window state on closing, this becomes our request for next startup
            State = _form.WindowState;
        }

        private void OnMove(object sender, EventArgs e)
        {
            TrackWindowState();
        }

        private void OnResize(object sender, EventArgs e)
        {
            TrackWindowState();
        }

        private void TrackWindowState()
        {
            // Bounds are taken only in the Normal state, so while the form is maximized or
            // minimized, Bounds keeps the last normal rectangle to restore to.
            if (_form.WindowState == FormWindowState.Normal)
                _bounds = _form.DesktopBounds;
            State = _form.WindowState;
        }

        private static bool IsOnAnyScreen(Rectangle rect)
        {
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsOnPrimaryScreen(Rectangle rect)
        {
            return Screen.PrimaryScreen.WorkingArea.IntersectsWith(rect);
        }
    }
}
