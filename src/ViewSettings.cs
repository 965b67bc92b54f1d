/*
 * Holds the colour, font and image choices for the calculation grid and the controls around it,
 * each starting from a fixed colour or a system colour. It also copies the control-area colours
 * onto a given Button or CheckBox when asked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Multex
{
	/// <summary>
	/// 計算領域と制御領域の色、フォント、画像の設定です。
	/// </summary>
	public class ViewSettings
	{
		// calc area
		public Color CalcAreaTextColor { get; set; } = Color.Black;
		public Color CalcAreaBackColor { get; set; } = Color.White;
		public Color CalcAreaFrameColor { get; set; } = Color.Gray;
		public Color CalcAreaFrameBackColor { get; set; } = Color.Ivory;
		public Color CalcAreaUnderlineColor { get; set; } = Color.Black;
		/// <summary>
		/// The tests read these default backgrounds back from painted pixels as LightSkyBlue and
		/// LightPink, so changing them changes what the tests' marks() recognises.
		/// </summary>
		public Color CalcAreaSourceBackColor { get; set; } = Color.LightSkyBlue;
		public Color CalcAreaDestinationBackColor { get; set; } = Color.LightPink;
		public Color CalcAreaUpdatingBackColor { get; set; } = Color.Yellow;

		// control area
		public Color BodyBackColor { get; set; } = SystemColors.Control;
		public Color BodyTextColor { get; set; } = SystemColors.ControlText;
		public Color ButtonBackColor { get; set; } = SystemColors.Control;
		public Color ButtonTextColor { get; set; } = SystemColors.ControlText;
		public Color TextBackColor { get; set; } = SystemColors.Window;
		public Color TextTextColor { get; set; } = SystemColors.WindowText;

		/// <summary>
		/// Has no default of its own: it holds whatever font the constructor received.
		/// </summary>
		public Font MainFont { get; set; }
		public bool UseImage { get; set; }
		public ImageSettings ImageSettings { get; set; } = new ImageSettings();

		public ViewSettings(Font font)
		{
			MainFont = font;
		}

		public void SetButtonColors(Button button)
		{
			button.BackColor = ButtonBackColor;
			button.ForeColor = ButtonTextColor;
		}

		/// <summary>
		/// Check boxes take the body colours rather than the button colours, so they match the
		/// panel they sit on.
		/// </summary>
		public void SetCheckBoxColors(CheckBox checkBox)
		{
			checkBox.BackColor = BodyBackColor;
			checkBox.ForeColor = BodyTextColor;
		}
	}
}
