using System.Drawing;

namespace Multex
{
	/// <summary>
	/// 数字 0～9 のそれぞれに使う画像ファイルです。
	/// </summary>
	public class ImageSettings
	{
		private string[] files = new string[10];
		private Image[] images = new Image[10];

		public ImageSettings()
		{
		}

		public ImageSettings(ImageSettings source)
		{
			source.files.CopyTo(this.files, 0);
			source.images.CopyTo(this.images, 0);
		}

		/// <summary>
		/// The image file of a digit, or null; setting it loads the image at once.
		/// </summary>
		public string this[int digit]
		{
			get
			{
				return this.files[digit];
			}
			set
			{
				this.files[digit] = value;
				this.images[digit] = null;
				try
				{
					if (!string.IsNullOrEmpty(value))
					{
						this.images[digit] = Image.FromFile(value);
					}
				}
				catch (System.Exception)
				{
					// not an image: the digit is drawn as text
				}
			}
		}

		/// <summary>
		/// The image of a digit, or null where no file is set or it cannot be read.
		/// </summary>
		public Image get_image(int digit)
		{
			return this.images[digit];
		}
	}
}
