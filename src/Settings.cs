using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Multex
{
	/// <summary>
	/// ウィンドウ、問題、表示、キーボードの設定です。ファイルには name=value を 1 行ずつ書きます。
	/// </summary>
	public class Settings
	{
		private const string file_filter = "設定ファイル (*.mxi)|*.mxi";
		private const string image_prefix = "Image";

		private string file_name;
		private ViewSettings view_settings;
		private KeySettings key_settings = new KeySettings();

		// window position & client size
		public int Left { get; set; }
		public int Top { get; set; }
		public int Width { get; set; } = 292;
		public int Height { get; set; } = 390;

		// combo box indexes: 1 is two digits
		public int Magnitude1 { get; set; } = 1;
		public int Magnitude2 { get; set; } = 1;

		public bool SingleOperationMode { get; set; }
		public bool AutoAnswerMode { get; set; }

		public Settings(string file_name, Font font)
		{
			this.file_name = Path.Combine(Application.StartupPath, file_name);
			this.view_settings = new ViewSettings(font);
		}

		public ViewSettings get_view_settings()
		{
			return this.view_settings;
		}

		public KeySettings get_key_settings()
		{
			return this.key_settings;
		}

		public void load_settings()
		{
			if (File.Exists(this.file_name))
			{
				this.read(this.file_name);
			}
		}

		public void save_settings()
		{
			this.write(this.file_name);
		}

		public bool load_settings_file()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = file_filter;
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			this.read(openFileDialog.FileName);
			return true;
		}

		public void save_settings_file()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = file_filter;
			saveFileDialog.DefaultExt = "mxi";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.write(saveFileDialog.FileName);
			}
		}

		/// <summary>
		/// The objects whose properties are kept; loading fills them in place.
		/// </summary>
		private object[] targets()
		{
			return new object[] { this, this.view_settings, this.key_settings };
		}

		private void write(string path)
		{
			using (StreamWriter writer = new StreamWriter(path))
			{
				foreach (object target in this.targets())
				{
					foreach (PropertyInfo property in target.GetType().GetProperties())
					{
						// ImageSettings has no converter from text; its files are written below.
						TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
						if (converter.CanConvertFrom(typeof(string)))
						{
							writer.WriteLine(property.Name + "=" + converter.ConvertToInvariantString(property.GetValue(target, null)));
						}
					}
				}
				for (int digit = 0; digit < 10; digit++)
				{
					writer.WriteLine(image_prefix + digit + "=" + this.view_settings.ImageSettings[digit]);
				}
			}
		}

		private void read(string path)
		{
			foreach (string line in File.ReadAllLines(path))
			{
				try
				{
					int separator = line.IndexOf('=');
					string name = line.Substring(0, separator);
					string value = line.Substring(separator + 1);
					if (name.StartsWith(image_prefix))
					{
						this.view_settings.ImageSettings[int.Parse(name.Substring(image_prefix.Length))] = value;
						continue;
					}
					foreach (object target in this.targets())
					{
						PropertyInfo property = target.GetType().GetProperty(name);
						if (property != null)
						{
							property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value), null);
						}
					}
				}
				catch (Exception)
				{
					// A line that cannot be read leaves its value as it was.
				}
			}
		}
	}
}
