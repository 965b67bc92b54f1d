using System.Windows.Forms;

namespace Multex
{
	/// <summary>
	/// カーソルを動かすキーです。Shift と組み合わせるキーは Keys.Shift を含みます。
	/// </summary>
	public class KeySettings
	{
		// Arrow keys, Tab, Enter and Space never reach a focused button's KeyDown, so letters.
		public Keys LeftKey { get; set; } = Keys.A;
		public Keys RightKey { get; set; } = Keys.D;
		public Keys UpKey { get; set; } = Keys.W;
		public Keys DownKey { get; set; } = Keys.S;
	}
}
