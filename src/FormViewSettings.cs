/*
 * A modal dialog for editing the colours, font and image option held in a ViewSettings object.
 * init copies each colour into the BackColor of a small PictureBox swatch, and the swatches hold
 * the pending choices while the dialog is open. Each colour button runs select_color on its paired
 * swatch, and OK runs update() to copy every swatch and the image checkbox back into the shared
 * settings. Font and image settings differ: their handlers write to view_settings as soon as their
 * own sub-dialog is confirmed. The form also takes its own colours and font from the settings, so
 * it shows the current scheme.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Multex
{
	/// <summary>
	/// FormViewSettings の概要の説明です。
	/// </summary>
	public class FormViewSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Each PictureBox is a colour swatch paired with the button of the same suffix; only its
		/// BackColor is used, as the pending colour value.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaTextColor;
		private System.Windows.Forms.Button buttonCalcAreaTextColor;
		private System.Windows.Forms.Button buttonCalcAreaBackColor;
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaBackColor;
		private System.Windows.Forms.Button buttonCalcAreaFrameColor;
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaFrameColor;
		private System.Windows.Forms.Button buttonCalcAreaFrameBackColor;
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaFrameBackColor;
		private System.Windows.Forms.Button buttonCalcAreaUnderlineColor;
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaUnderlineColor;
		private System.Windows.Forms.Button buttonCalcAreaSourceBackColor;
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaSourceBackColor;
		private System.Windows.Forms.Button buttonCalcAreaDestinationBackColor;
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaDestinationBackColor;
		private System.Windows.Forms.Button buttonCalcAreaUpdatingBackColor;
		private System.Windows.Forms.PictureBox pictureBoxCalcAreaUpdatingBackColor;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonBodyBackColor;
		private System.Windows.Forms.PictureBox pictureBoxBodyBackColor;
		private System.Windows.Forms.Button buttonButtonBackColor;
		private System.Windows.Forms.PictureBox pictureBoxButtonBackColor;
		private System.Windows.Forms.Button buttonButtonTextColor;
		private System.Windows.Forms.PictureBox pictureBoxButtonTextColor;
		private System.Windows.Forms.Button buttonTextBackColor;
		private System.Windows.Forms.PictureBox pictureBoxTextBackColor;
		private System.Windows.Forms.Button buttonTextTextColor;
		private System.Windows.Forms.PictureBox pictureBoxTextTextColor;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonBodyTextColor;
		private System.Windows.Forms.PictureBox pictureBoxBodyTextColor;
		/// <summary>
		/// Edited in place: update() and the font and image handlers assign to this object's
		/// properties, so the caller sees changes through its own reference.
		/// </summary>
		private ViewSettings view_settings;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.Button buttonImageSettings;
		private System.Windows.Forms.CheckBox checkBoxImage;
		/// <summary>
		/// Custom palette shared by every colour dialog opened from this form; it stays null until
		/// a colour dialog is confirmed.
		/// </summary>
		private int[] custom_colors;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run before init(), because init reads and writes the controls
		/// it creates.
		/// </summary>
		public FormViewSettings(ViewSettings view)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			view_settings = view;
			init();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when disposing is true are the designer components released; the base call runs
			// on both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormViewSettings));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonImageSettings = new System.Windows.Forms.Button();
			this.checkBoxImage = new System.Windows.Forms.CheckBox();
			this.buttonCalcAreaUpdatingBackColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaUpdatingBackColor = new System.Windows.Forms.PictureBox();
			this.buttonCalcAreaDestinationBackColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaDestinationBackColor = new System.Windows.Forms.PictureBox();
			this.buttonCalcAreaSourceBackColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaSourceBackColor = new System.Windows.Forms.PictureBox();
			this.buttonCalcAreaUnderlineColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaUnderlineColor = new System.Windows.Forms.PictureBox();
			this.buttonCalcAreaFrameBackColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaFrameBackColor = new System.Windows.Forms.PictureBox();
			this.buttonCalcAreaFrameColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaFrameColor = new System.Windows.Forms.PictureBox();
			this.buttonCalcAreaBackColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaBackColor = new System.Windows.Forms.PictureBox();
			this.buttonCalcAreaTextColor = new System.Windows.Forms.Button();
			this.pictureBoxCalcAreaTextColor = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonFont = new System.Windows.Forms.Button();
			this.buttonBodyTextColor = new System.Windows.Forms.Button();
			this.pictureBoxBodyTextColor = new System.Windows.Forms.PictureBox();
			this.buttonTextTextColor = new System.Windows.Forms.Button();
			this.pictureBoxTextTextColor = new System.Windows.Forms.PictureBox();
			this.buttonTextBackColor = new System.Windows.Forms.Button();
			this.pictureBoxTextBackColor = new System.Windows.Forms.PictureBox();
			this.buttonButtonTextColor = new System.Windows.Forms.Button();
			this.pictureBoxButtonTextColor = new System.Windows.Forms.PictureBox();
			this.buttonButtonBackColor = new System.Windows.Forms.Button();
			this.pictureBoxButtonBackColor = new System.Windows.Forms.PictureBox();
			this.buttonBodyBackColor = new System.Windows.Forms.Button();
			this.pictureBoxBodyBackColor = new System.Windows.Forms.PictureBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonImageSettings);
			this.groupBox1.Controls.Add(this.checkBoxImage);
			this.groupBox1.Controls.Add(this.buttonCalcAreaUpdatingBackColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaUpdatingBackColor);
			this.groupBox1.Controls.Add(this.buttonCalcAreaDestinationBackColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaDestinationBackColor);
			this.groupBox1.Controls.Add(this.buttonCalcAreaSourceBackColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaSourceBackColor);
			this.groupBox1.Controls.Add(this.buttonCalcAreaUnderlineColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaUnderlineColor);
			this.groupBox1.Controls.Add(this.buttonCalcAreaFrameBackColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaFrameBackColor);
			this.groupBox1.Controls.Add(this.buttonCalcAreaFrameColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaFrameColor);
			this.groupBox1.Controls.Add(this.buttonCalcAreaBackColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaBackColor);
			this.groupBox1.Controls.Add(this.buttonCalcAreaTextColor);
			this.groupBox1.Controls.Add(this.pictureBoxCalcAreaTextColor);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(152, 328);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "計算領域";
			// 
			// buttonImageSettings
			// 
			this.buttonImageSettings.Location = new System.Drawing.Point(40, 296);
			this.buttonImageSettings.Name = "buttonImageSettings";
			this.buttonImageSettings.Size = new System.Drawing.Size(104, 24);
			this.buttonImageSettings.TabIndex = 9;
			this.buttonImageSettings.Text = "画像の設定";
			this.buttonImageSettings.Click += new System.EventHandler(this.buttonImageSettings_Click);
			// 
			// checkBoxImage
			// 
			this.checkBoxImage.Location = new System.Drawing.Point(24, 272);
			this.checkBoxImage.Name = "checkBoxImage";
			this.checkBoxImage.Size = new System.Drawing.Size(96, 24);
			this.checkBoxImage.TabIndex = 8;
			this.checkBoxImage.Text = "画像を使う";
			// 
			// buttonCalcAreaUpdatingBackColor
			// 
			this.buttonCalcAreaUpdatingBackColor.Location = new System.Drawing.Point(40, 240);
			this.buttonCalcAreaUpdatingBackColor.Name = "buttonCalcAreaUpdatingBackColor";
			this.buttonCalcAreaUpdatingBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaUpdatingBackColor.TabIndex = 7;
			this.buttonCalcAreaUpdatingBackColor.Text = "結果を書く桁の色";
			this.buttonCalcAreaUpdatingBackColor.Click += new System.EventHandler(this.buttonCalcAreaUpdatingBackColor_Click);
			// 
			// pictureBoxCalcAreaUpdatingBackColor
			// 
			this.pictureBoxCalcAreaUpdatingBackColor.Location = new System.Drawing.Point(8, 240);
			this.pictureBoxCalcAreaUpdatingBackColor.Name = "pictureBoxCalcAreaUpdatingBackColor";
			this.pictureBoxCalcAreaUpdatingBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaUpdatingBackColor.TabIndex = 14;
			this.pictureBoxCalcAreaUpdatingBackColor.TabStop = false;
			// 
			// buttonCalcAreaDestinationBackColor
			// 
			this.buttonCalcAreaDestinationBackColor.Location = new System.Drawing.Point(40, 208);
			this.buttonCalcAreaDestinationBackColor.Name = "buttonCalcAreaDestinationBackColor";
			this.buttonCalcAreaDestinationBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaDestinationBackColor.TabIndex = 6;
			this.buttonCalcAreaDestinationBackColor.Text = "結果の桁の色";
			this.buttonCalcAreaDestinationBackColor.Click += new System.EventHandler(this.buttonCalcAreaDestinationBackColor_Click);
			// 
			// pictureBoxCalcAreaDestinationBackColor
			// 
			this.pictureBoxCalcAreaDestinationBackColor.Location = new System.Drawing.Point(8, 208);
			this.pictureBoxCalcAreaDestinationBackColor.Name = "pictureBoxCalcAreaDestinationBackColor";
			this.pictureBoxCalcAreaDestinationBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaDestinationBackColor.TabIndex = 12;
			this.pictureBoxCalcAreaDestinationBackColor.TabStop = false;
			// 
			// buttonCalcAreaSourceBackColor
			// 
			this.buttonCalcAreaSourceBackColor.Location = new System.Drawing.Point(40, 176);
			this.buttonCalcAreaSourceBackColor.Name = "buttonCalcAreaSourceBackColor";
			this.buttonCalcAreaSourceBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaSourceBackColor.TabIndex = 5;
			this.buttonCalcAreaSourceBackColor.Text = "計算中の桁の色";
			this.buttonCalcAreaSourceBackColor.Click += new System.EventHandler(this.buttonCalcAreaSourceBackColor_Click);
			// 
			// pictureBoxCalcAreaSourceBackColor
			// 
			this.pictureBoxCalcAreaSourceBackColor.Location = new System.Drawing.Point(8, 176);
			this.pictureBoxCalcAreaSourceBackColor.Name = "pictureBoxCalcAreaSourceBackColor";
			this.pictureBoxCalcAreaSourceBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaSourceBackColor.TabIndex = 10;
			this.pictureBoxCalcAreaSourceBackColor.TabStop = false;
			// 
			// buttonCalcAreaUnderlineColor
			// 
			this.buttonCalcAreaUnderlineColor.Location = new System.Drawing.Point(40, 144);
			this.buttonCalcAreaUnderlineColor.Name = "buttonCalcAreaUnderlineColor";
			this.buttonCalcAreaUnderlineColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaUnderlineColor.TabIndex = 4;
			this.buttonCalcAreaUnderlineColor.Text = "下線の色";
			this.buttonCalcAreaUnderlineColor.Click += new System.EventHandler(this.buttonCalcAreaUnderlineColor_Click);
			// 
			// pictureBoxCalcAreaUnderlineColor
			// 
			this.pictureBoxCalcAreaUnderlineColor.Location = new System.Drawing.Point(8, 144);
			this.pictureBoxCalcAreaUnderlineColor.Name = "pictureBoxCalcAreaUnderlineColor";
			this.pictureBoxCalcAreaUnderlineColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaUnderlineColor.TabIndex = 8;
			this.pictureBoxCalcAreaUnderlineColor.TabStop = false;
			// 
			// buttonCalcAreaFrameBackColor
			// 
			this.buttonCalcAreaFrameBackColor.Location = new System.Drawing.Point(40, 112);
			this.buttonCalcAreaFrameBackColor.Name = "buttonCalcAreaFrameBackColor";
			this.buttonCalcAreaFrameBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaFrameBackColor.TabIndex = 3;
			this.buttonCalcAreaFrameBackColor.Text = "枠の中の色";
			this.buttonCalcAreaFrameBackColor.Click += new System.EventHandler(this.buttonCalcAreaFrameBackColor_Click);
			// 
			// pictureBoxCalcAreaFrameBackColor
			// 
			this.pictureBoxCalcAreaFrameBackColor.Location = new System.Drawing.Point(8, 112);
			this.pictureBoxCalcAreaFrameBackColor.Name = "pictureBoxCalcAreaFrameBackColor";
			this.pictureBoxCalcAreaFrameBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaFrameBackColor.TabIndex = 6;
			this.pictureBoxCalcAreaFrameBackColor.TabStop = false;
			// 
			// buttonCalcAreaFrameColor
			// 
			this.buttonCalcAreaFrameColor.Location = new System.Drawing.Point(40, 80);
			this.buttonCalcAreaFrameColor.Name = "buttonCalcAreaFrameColor";
			this.buttonCalcAreaFrameColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaFrameColor.TabIndex = 2;
			this.buttonCalcAreaFrameColor.Text = "枠の色";
			this.buttonCalcAreaFrameColor.Click += new System.EventHandler(this.buttonCalcAreaFrameColor_Click);
			// 
			// pictureBoxCalcAreaFrameColor
			// 
			this.pictureBoxCalcAreaFrameColor.Location = new System.Drawing.Point(8, 80);
			this.pictureBoxCalcAreaFrameColor.Name = "pictureBoxCalcAreaFrameColor";
			this.pictureBoxCalcAreaFrameColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaFrameColor.TabIndex = 4;
			this.pictureBoxCalcAreaFrameColor.TabStop = false;
			// 
			// buttonCalcAreaBackColor
			// 
			this.buttonCalcAreaBackColor.Location = new System.Drawing.Point(40, 16);
			this.buttonCalcAreaBackColor.Name = "buttonCalcAreaBackColor";
			this.buttonCalcAreaBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaBackColor.TabIndex = 0;
			this.buttonCalcAreaBackColor.Text = "背景の色";
			this.buttonCalcAreaBackColor.Click += new System.EventHandler(this.buttonCalcAreaBackColor_Click);
			// 
			// pictureBoxCalcAreaBackColor
			// 
			this.pictureBoxCalcAreaBackColor.Location = new System.Drawing.Point(8, 16);
			this.pictureBoxCalcAreaBackColor.Name = "pictureBoxCalcAreaBackColor";
			this.pictureBoxCalcAreaBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaBackColor.TabIndex = 2;
			this.pictureBoxCalcAreaBackColor.TabStop = false;
			// 
			// buttonCalcAreaTextColor
			// 
			this.buttonCalcAreaTextColor.Location = new System.Drawing.Point(40, 48);
			this.buttonCalcAreaTextColor.Name = "buttonCalcAreaTextColor";
			this.buttonCalcAreaTextColor.Size = new System.Drawing.Size(104, 24);
			this.buttonCalcAreaTextColor.TabIndex = 1;
			this.buttonCalcAreaTextColor.Text = "文字の色";
			this.buttonCalcAreaTextColor.Click += new System.EventHandler(this.buttonCalcAreaTextColor_Click);
			// 
			// pictureBoxCalcAreaTextColor
			// 
			this.pictureBoxCalcAreaTextColor.Location = new System.Drawing.Point(8, 48);
			this.pictureBoxCalcAreaTextColor.Name = "pictureBoxCalcAreaTextColor";
			this.pictureBoxCalcAreaTextColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCalcAreaTextColor.TabIndex = 0;
			this.pictureBoxCalcAreaTextColor.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonFont);
			this.groupBox2.Controls.Add(this.buttonBodyTextColor);
			this.groupBox2.Controls.Add(this.pictureBoxBodyTextColor);
			this.groupBox2.Controls.Add(this.buttonTextTextColor);
			this.groupBox2.Controls.Add(this.pictureBoxTextTextColor);
			this.groupBox2.Controls.Add(this.buttonTextBackColor);
			this.groupBox2.Controls.Add(this.pictureBoxTextBackColor);
			this.groupBox2.Controls.Add(this.buttonButtonTextColor);
			this.groupBox2.Controls.Add(this.pictureBoxButtonTextColor);
			this.groupBox2.Controls.Add(this.buttonButtonBackColor);
			this.groupBox2.Controls.Add(this.pictureBoxButtonBackColor);
			this.groupBox2.Controls.Add(this.buttonBodyBackColor);
			this.groupBox2.Controls.Add(this.pictureBoxBodyBackColor);
			this.groupBox2.Location = new System.Drawing.Point(168, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(152, 240);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "制御領域";
			// 
			// buttonFont
			// 
			this.buttonFont.Location = new System.Drawing.Point(40, 208);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(104, 24);
			this.buttonFont.TabIndex = 6;
			this.buttonFont.Text = "フォント";
			this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
			// 
			// buttonBodyTextColor
			// 
			this.buttonBodyTextColor.Location = new System.Drawing.Point(40, 48);
			this.buttonBodyTextColor.Name = "buttonBodyTextColor";
			this.buttonBodyTextColor.Size = new System.Drawing.Size(104, 24);
			this.buttonBodyTextColor.TabIndex = 1;
			this.buttonBodyTextColor.Text = "文字の色";
			this.buttonBodyTextColor.Click += new System.EventHandler(this.buttonBodyTextColor_Click);
			// 
			// pictureBoxBodyTextColor
			// 
			this.pictureBoxBodyTextColor.Location = new System.Drawing.Point(8, 48);
			this.pictureBoxBodyTextColor.Name = "pictureBoxBodyTextColor";
			this.pictureBoxBodyTextColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxBodyTextColor.TabIndex = 12;
			this.pictureBoxBodyTextColor.TabStop = false;
			// 
			// buttonTextTextColor
			// 
			this.buttonTextTextColor.Location = new System.Drawing.Point(40, 176);
			this.buttonTextTextColor.Name = "buttonTextTextColor";
			this.buttonTextTextColor.Size = new System.Drawing.Size(104, 24);
			this.buttonTextTextColor.TabIndex = 5;
			this.buttonTextTextColor.Text = "テキストの文字色";
			this.buttonTextTextColor.Click += new System.EventHandler(this.buttonTextTextColor_Click);
			// 
			// pictureBoxTextTextColor
			// 
			this.pictureBoxTextTextColor.Location = new System.Drawing.Point(8, 176);
			this.pictureBoxTextTextColor.Name = "pictureBoxTextTextColor";
			this.pictureBoxTextTextColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxTextTextColor.TabIndex = 10;
			this.pictureBoxTextTextColor.TabStop = false;
			// 
			// buttonTextBackColor
			// 
			this.buttonTextBackColor.Location = new System.Drawing.Point(40, 144);
			this.buttonTextBackColor.Name = "buttonTextBackColor";
			this.buttonTextBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonTextBackColor.TabIndex = 4;
			this.buttonTextBackColor.Text = "テキスト領域の色";
			this.buttonTextBackColor.Click += new System.EventHandler(this.buttonTextBackColor_Click);
			// 
			// pictureBoxTextBackColor
			// 
			this.pictureBoxTextBackColor.Location = new System.Drawing.Point(8, 144);
			this.pictureBoxTextBackColor.Name = "pictureBoxTextBackColor";
			this.pictureBoxTextBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxTextBackColor.TabIndex = 8;
			this.pictureBoxTextBackColor.TabStop = false;
			// 
			// buttonButtonTextColor
			// 
			this.buttonButtonTextColor.Location = new System.Drawing.Point(40, 112);
			this.buttonButtonTextColor.Name = "buttonButtonTextColor";
			this.buttonButtonTextColor.Size = new System.Drawing.Size(104, 24);
			this.buttonButtonTextColor.TabIndex = 3;
			this.buttonButtonTextColor.Text = "ボタンの文字の色";
			this.buttonButtonTextColor.Click += new System.EventHandler(this.buttonButtonTextColor_Click);
			// 
			// pictureBoxButtonTextColor
			// 
			this.pictureBoxButtonTextColor.Location = new System.Drawing.Point(8, 112);
			this.pictureBoxButtonTextColor.Name = "pictureBoxButtonTextColor";
			this.pictureBoxButtonTextColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxButtonTextColor.TabIndex = 6;
			this.pictureBoxButtonTextColor.TabStop = false;
			// 
			// buttonButtonBackColor
			// 
			this.buttonButtonBackColor.Location = new System.Drawing.Point(40, 80);
			this.buttonButtonBackColor.Name = "buttonButtonBackColor";
			this.buttonButtonBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonButtonBackColor.TabIndex = 2;
			this.buttonButtonBackColor.Text = "ボタンの色";
			this.buttonButtonBackColor.Click += new System.EventHandler(this.buttonButtonBackColor_Click);
			// 
			// pictureBoxButtonBackColor
			// 
			this.pictureBoxButtonBackColor.Location = new System.Drawing.Point(8, 80);
			this.pictureBoxButtonBackColor.Name = "pictureBoxButtonBackColor";
			this.pictureBoxButtonBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxButtonBackColor.TabIndex = 4;
			this.pictureBoxButtonBackColor.TabStop = false;
			// 
			// buttonBodyBackColor
			// 
			this.buttonBodyBackColor.Location = new System.Drawing.Point(40, 16);
			this.buttonBodyBackColor.Name = "buttonBodyBackColor";
			this.buttonBodyBackColor.Size = new System.Drawing.Size(104, 24);
			this.buttonBodyBackColor.TabIndex = 0;
			this.buttonBodyBackColor.Text = "背景の色";
			this.buttonBodyBackColor.Click += new System.EventHandler(this.buttonBodyBackColor_Click);
			// 
			// pictureBoxBodyBackColor
			// 
			this.pictureBoxBodyBackColor.Location = new System.Drawing.Point(8, 16);
			this.pictureBoxBodyBackColor.Name = "pictureBoxBodyBackColor";
			this.pictureBoxBodyBackColor.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxBodyBackColor.TabIndex = 2;
			this.pictureBoxBodyBackColor.TabStop = false;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(192, 272);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(104, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(192, 304);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(104, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "キャンセル";
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "Multex.chm";
			// 
			// FormViewSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(328, 342);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.helpProvider1.SetHelpKeyword(this, "「表示の設定」ダイアログ");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormViewSettings";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "表示の設定";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Styles the dialog from the settings, then loads every stored value into its editing
		/// control.
		/// </summary>
		private void init()
		{
			// Body colours are applied to the form once here; picking new body colours later
			// changes only their swatches, not the open dialog.
			BackColor = view_settings.BodyBackColor;
			ForeColor = view_settings.BodyTextColor;

			// SetButtonColors is applied to each button so the dialog matches the application's
			// button style.
			view_settings.SetButtonColors(buttonOK);
			view_settings.SetButtonColors(buttonCancel);

			view_settings.SetButtonColors(buttonCalcAreaTextColor);
			view_settings.SetButtonColors(buttonCalcAreaBackColor);
			view_settings.SetButtonColors(buttonCalcAreaFrameColor);
			view_settings.SetButtonColors(buttonCalcAreaFrameBackColor);
			view_settings.SetButtonColors(buttonCalcAreaUnderlineColor);
			view_settings.SetButtonColors(buttonCalcAreaSourceBackColor);
			view_settings.SetButtonColors(buttonCalcAreaDestinationBackColor);
			view_settings.SetButtonColors(buttonCalcAreaUpdatingBackColor);

			view_settings.SetButtonColors(buttonBodyBackColor);
			view_settings.SetButtonColors(buttonBodyTextColor);
			view_settings.SetButtonColors(buttonButtonBackColor);
			view_settings.SetButtonColors(buttonButtonTextColor);
			view_settings.SetButtonColors(buttonTextBackColor);
			view_settings.SetButtonColors(buttonTextTextColor);

			view_settings.SetButtonColors(buttonFont);

			view_settings.SetButtonColors(buttonImageSettings);
			// The checkbox gets its own styling call, separate from the buttons.
			view_settings.SetCheckBoxColors(checkBoxImage);

			// These swatch assignments are mirrored one-for-one in update(); a new colour needs a
			// line in both places.
			pictureBoxCalcAreaTextColor.BackColor = view_settings.CalcAreaTextColor;
			pictureBoxCalcAreaBackColor.BackColor = view_settings.CalcAreaBackColor;
			pictureBoxCalcAreaFrameColor.BackColor = view_settings.CalcAreaFrameColor;
			pictureBoxCalcAreaFrameBackColor.BackColor = view_settings.CalcAreaFrameBackColor;
			pictureBoxCalcAreaUnderlineColor.BackColor = view_settings.CalcAreaUnderlineColor;
			pictureBoxCalcAreaSourceBackColor.BackColor = view_settings.CalcAreaSourceBackColor;
			pictureBoxCalcAreaDestinationBackColor.BackColor = view_settings.CalcAreaDestinationBackColor;
			pictureBoxCalcAreaUpdatingBackColor.BackColor = view_settings.CalcAreaUpdatingBackColor;

			pictureBoxBodyBackColor.BackColor = view_settings.BodyBackColor;
			pictureBoxBodyTextColor.BackColor = view_settings.BodyTextColor;
			pictureBoxButtonBackColor.BackColor = view_settings.ButtonBackColor;
			pictureBoxButtonTextColor.BackColor = view_settings.ButtonTextColor;
			pictureBoxTextBackColor.BackColor = view_settings.TextBackColor;
			pictureBoxTextTextColor.BackColor = view_settings.TextTextColor;

			// Setting the form's Font also sets the font of child controls that have no font of
			// their own.
			Font = view_settings.MainFont;
			checkBoxImage.Checked = view_settings.UseImage;
		}

		/// <summary>
		/// Writes back the fourteen swatch colours (eight calculation-area, six control-area) and
		/// UseImage. Font and ImageSettings are not written here, because their handlers already
		/// stored them.
		/// </summary>
		private void update()
		{
			view_settings.CalcAreaTextColor = pictureBoxCalcAreaTextColor.BackColor;
			view_settings.CalcAreaBackColor = pictureBoxCalcAreaBackColor.BackColor;
			view_settings.CalcAreaFrameColor = pictureBoxCalcAreaFrameColor.BackColor;
			view_settings.CalcAreaFrameBackColor = pictureBoxCalcAreaFrameBackColor.BackColor;
			view_settings.CalcAreaUnderlineColor = pictureBoxCalcAreaUnderlineColor.BackColor;
			view_settings.CalcAreaSourceBackColor = pictureBoxCalcAreaSourceBackColor.BackColor;
			view_settings.CalcAreaDestinationBackColor = pictureBoxCalcAreaDestinationBackColor.BackColor;
			view_settings.CalcAreaUpdatingBackColor = pictureBoxCalcAreaUpdatingBackColor.BackColor;

			view_settings.BodyBackColor = pictureBoxBodyBackColor.BackColor;
			view_settings.BodyTextColor = pictureBoxBodyTextColor.BackColor;
			view_settings.ButtonBackColor = pictureBoxButtonBackColor.BackColor;
			view_settings.ButtonTextColor = pictureBoxButtonTextColor.BackColor;
			view_settings.TextBackColor = pictureBoxTextBackColor.BackColor;
			view_settings.TextTextColor = pictureBoxTextTextColor.BackColor;

			view_settings.UseImage = checkBoxImage.Checked;
		}

		/// <summary>
		/// Opens a colour dialog seeded with the swatch's current colour; the swatch changes only
		/// when the user confirms.
		/// </summary>
		private void select_color(PictureBox pictureBox)
		{
			ColorDialog colorDialog = new ColorDialog();
			
			colorDialog.Color = pictureBox.BackColor;
			colorDialog.FullOpen = true;
			// Passing the saved palette lets custom colours from an earlier pick reappear in the
			// next dialog.
			colorDialog.CustomColors = custom_colors;
			if (colorDialog.ShowDialog() == DialogResult.OK) {
				pictureBox.BackColor = colorDialog.Color;
				// The palette is saved only on OK, so custom colours added in a cancelled dialog
				// are dropped.
				custom_colors = colorDialog.CustomColors;
			}
		}

		/// <summary>
		/// Returns the chosen font, or the passed font unchanged if the user cancels, so callers
		/// can always assign the result.
		/// </summary>
		private Font select_font(Font font)
		{
			FontDialog fontDialog = new FontDialog();

			fontDialog.Font = font;
			if (fontDialog.ShowDialog() == DialogResult.OK) {
				return fontDialog.Font;
			}
			return font;
		}

		/// <summary>
		/// Each colour handler passes its paired swatch to select_color; the new colour stays on
		/// the swatch until OK.
		/// </summary>
		private void buttonCalcAreaTextColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaTextColor);
		}

		private void buttonCalcAreaBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaBackColor);
		}

		private void buttonCalcAreaFrameColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaFrameColor);
		}

		private void buttonCalcAreaFrameBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaFrameBackColor);
		}

		private void buttonCalcAreaUnderlineColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaUnderlineColor);
		}

		private void buttonCalcAreaSourceBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaSourceBackColor);
		}

		private void buttonCalcAreaDestinationBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaDestinationBackColor);
		}

		private void buttonCalcAreaUpdatingBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxCalcAreaUpdatingBackColor);
		}

		/// <summary>
		/// Control-area handlers work the same way; the form's own background is not repainted
		/// until the settings are next loaded.
		/// </summary>
		private void buttonBodyBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxBodyBackColor);
		}

		private void buttonBodyTextColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxBodyTextColor);
		}

		private void buttonButtonBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxButtonBackColor);
		}

		private void buttonButtonTextColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxButtonTextColor);
		}

		private void buttonTextBackColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxTextBackColor);
		}

		private void buttonTextTextColor_Click(object sender, System.EventArgs e)
		{
			select_color(pictureBoxTextTextColor);
		}

		/// <summary>
		/// buttonOK's DialogResult closes the dialog with OK; this handler copies the swatches
		/// first. With Cancel, view_settings keeps its previous colours and UseImage.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			update();
		}

		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			// MainFont is stored immediately rather than in update(), so a confirmed font choice
			// remains even if the dialog is then cancelled. On a cancelled font dialog,
			// select_font returns the same font and nothing changes.
			view_settings.MainFont = select_font(view_settings.MainFont);
			// Reapplies the font to the form so the new choice shows at once.
			Font = view_settings.MainFont;
		}

		private void buttonImageSettings_Click(object sender, System.EventArgs e)
		{
			// The image dialog receives the same settings object; its result replaces
			// ImageSettings only on OK, independently of this dialog's own OK or Cancel.
			FormImageSettings formImageSettings = new FormImageSettings(view_settings);
			if (formImageSettings.ShowDialog() == DialogResult.OK) {
				view_settings.ImageSettings = formImageSettings.ImageSettings;
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// once its result has been read.
			formImageSettings.Dispose();
		}

		/// <summary>
		/// F1 opens the help file here: under Mono, helpProvider1 only shows a help string, and
		/// the help viewer opens no topic.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F1)
			{
				Help.ShowHelp(this, helpProvider1.HelpNamespace);
				// Returning true marks F1 as handled, so it is not passed on for further
				// processing.
				return true;
			}
			// Every other key follows the normal command-key processing.
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
