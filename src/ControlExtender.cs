using System.Windows.Forms;
using System.Drawing;

namespace TierTypeTallier
{
	/// <summary>
	/// This is a general purpose control to allow the sizing of things like a panel.
	/// </summary>
	class ControlExtender : Control
	{
		/// <summary>
		/// To keep track of the last click location.
		/// </summary>
		private Point _lastClick;
		/// <summary>
		/// Constructor of class ControlExtender
		/// </summary>
		public ControlExtender():
			base()
		{
			// The vertical resize cursor matches the drag below, which only ever changes the
			// parent's height.
			Cursor = Cursors.SizeNS;
		}
		/// <summary>
		/// Mouse down handler
		/// </summary>
		/// <param name="e">Since this is the mouse down, there is no transition.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// The press point is kept in this control's own coordinates, so the drag can be
			// measured against it on each move.
			_lastClick = e.Location;
		}
		/// <summary>
		/// If we are traveling with a button down, then move.
		/// </summary>
		/// <param name="e">Mouse Move events args.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			// this is how we travel.
			if(MouseButtons.Left == e.Button)
			{
				// if we are traveling, then adjust the tray.
				// e.X and e.Y are the current location
				// _lastClick is the start location.
				Parent.Height += e.Y - _lastClick.Y;
				// make sure the dialog gets updated.
				Parent.Refresh();
			}
		}
	}
}
