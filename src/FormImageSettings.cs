using System.IO;
using System.Windows.Forms;

namespace Multex
{
	/// <summary>
	/// FormImageSettings: 数字 0～9 の画像の設定です。写しを編集するので、キャンセルでは何も変わりません。
	/// </summary>
	public class FormImageSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBoxDigits;
		private System.Windows.Forms.PictureBox pictureBoxPreview;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private ViewSettings view_settings;
		private ImageSettings image_settings;

		public FormImageSettings(ViewSettings view)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			view_settings = view;
			image_settings = new ImageSettings(view.ImageSettings);
			init();
		}

		public ImageSettings ImageSettings
		{
			get
			{
				return image_settings;
			}
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.listBoxDigits = new System.Windows.Forms.ListBox();
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxDigits
			// 
			this.listBoxDigits.ItemHeight = 12;
			this.listBoxDigits.Location = new System.Drawing.Point(8, 8);
			this.listBoxDigits.Name = "listBoxDigits";
			this.listBoxDigits.Size = new System.Drawing.Size(160, 136);
			this.listBoxDigits.TabIndex = 0;
			this.listBoxDigits.SelectedIndexChanged += new System.EventHandler(this.listBoxDigits_SelectedIndexChanged);
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxPreview.Location = new System.Drawing.Point(176, 8);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(104, 104);
			this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxPreview.TabIndex = 5;
			this.pictureBoxPreview.TabStop = false;
			// 
			// buttonSelect
			// 
			this.buttonSelect.Location = new System.Drawing.Point(8, 152);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(76, 24);
			this.buttonSelect.TabIndex = 1;
			this.buttonSelect.Text = "選ぶ";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(92, 152);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(76, 24);
			this.buttonClear.TabIndex = 2;
			this.buttonClear.Text = "消す";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(176, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(104, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(176, 152);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(104, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "キャンセル";
			// 
			// FormImageSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(288, 184);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonClear);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.pictureBoxPreview);
			this.Controls.Add(this.listBoxDigits);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormImageSettings";
			this.Text = "画像の設定";
			this.ResumeLayout(false);

		}
		#endregion

		private void init()
		{
			BackColor = view_settings.BodyBackColor;
			ForeColor = view_settings.BodyTextColor;
			view_settings.SetButtonColors(buttonSelect);
			view_settings.SetButtonColors(buttonClear);
			view_settings.SetButtonColors(buttonOK);
			view_settings.SetButtonColors(buttonCancel);
			listBoxDigits.BackColor = view_settings.TextBackColor;
			listBoxDigits.ForeColor = view_settings.TextTextColor;

			for (int digit = 0; digit < 10; digit++)
			{
				listBoxDigits.Items.Add(digit_text(digit));
			}
			listBoxDigits.SelectedIndex = 0;
		}

		private string digit_text(int digit)
		{
			return digit + " : " + Path.GetFileName(image_settings[digit]);
		}

		/// <summary>
		/// Sets the file of the selected digit (null clears it) and shows it.
		/// </summary>
		private void set_file(string file)
		{
			int digit = listBoxDigits.SelectedIndex;
			image_settings[digit] = file;
			listBoxDigits.Items[digit] = digit_text(digit);
			pictureBoxPreview.Image = image_settings.get_image(digit);
		}

		private void listBoxDigits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			pictureBoxPreview.Image = image_settings.get_image(listBoxDigits.SelectedIndex);
		}

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "画像ファイル (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|すべてのファイル (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				set_file(openFileDialog.FileName);
			}
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			set_file(null);
		}
	}
}
