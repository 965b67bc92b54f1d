using System;
using System.Windows.Forms;

namespace Multex
{
	/// <summary>
	/// FormKeyboardSettings: カーソルを動かすキーの設定です。
	/// </summary>
	public class FormKeyboardSettings : System.Windows.Forms.Form
	{
		private static readonly string[] move_names = { "左", "右", "上", "下" };

		private System.Windows.Forms.Label labelGuide;
		private System.Windows.Forms.Button buttonLeft;
		private System.Windows.Forms.Button buttonRight;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private KeySettings key_settings;
		private ViewSettings view_settings;
		private Button[] move_buttons;
		private Keys[] keys;

		public FormKeyboardSettings(KeySettings keys, ViewSettings view)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			key_settings = keys;
			view_settings = view;
			init();
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelGuide = new System.Windows.Forms.Label();
			this.buttonLeft = new System.Windows.Forms.Button();
			this.buttonRight = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelGuide
			// 
			this.labelGuide.Location = new System.Drawing.Point(8, 8);
			this.labelGuide.Name = "labelGuide";
			this.labelGuide.Size = new System.Drawing.Size(232, 32);
			this.labelGuide.TabIndex = 6;
			this.labelGuide.Text = "動きを選んで、そのキーを押してください。";
			// 
			// buttonLeft
			// 
			this.buttonLeft.Location = new System.Drawing.Point(8, 48);
			this.buttonLeft.Name = "buttonLeft";
			this.buttonLeft.Size = new System.Drawing.Size(112, 24);
			this.buttonLeft.TabIndex = 0;
			this.buttonLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonMove_KeyDown);
			// 
			// buttonRight
			// 
			this.buttonRight.Location = new System.Drawing.Point(128, 48);
			this.buttonRight.Name = "buttonRight";
			this.buttonRight.Size = new System.Drawing.Size(112, 24);
			this.buttonRight.TabIndex = 1;
			this.buttonRight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonMove_KeyDown);
			// 
			// buttonUp
			// 
			this.buttonUp.Location = new System.Drawing.Point(8, 80);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(112, 24);
			this.buttonUp.TabIndex = 2;
			this.buttonUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonMove_KeyDown);
			// 
			// buttonDown
			// 
			this.buttonDown.Location = new System.Drawing.Point(128, 80);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(112, 24);
			this.buttonDown.TabIndex = 3;
			this.buttonDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonMove_KeyDown);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(8, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(128, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(112, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "キャンセル";
			// 
			// FormKeyboardSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(248, 152);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.buttonRight);
			this.Controls.Add(this.buttonLeft);
			this.Controls.Add(this.labelGuide);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormKeyboardSettings";
			this.Text = "キーボードの設定";
			this.ResumeLayout(false);

		}
		#endregion

		private void init()
		{
			BackColor = view_settings.BodyBackColor;
			ForeColor = view_settings.BodyTextColor;

			move_buttons = new Button[] { buttonLeft, buttonRight, buttonUp, buttonDown };
			keys = new Keys[] { key_settings.LeftKey, key_settings.RightKey, key_settings.UpKey, key_settings.DownKey };
			foreach (Button button in move_buttons)
			{
				view_settings.SetButtonColors(button);
			}
			view_settings.SetButtonColors(buttonOK);
			view_settings.SetButtonColors(buttonCancel);
			show_keys();
		}

		private void show_keys()
		{
			KeysConverter keysConverter = new KeysConverter();
			for (int i = 0; i < move_buttons.Length; i++)
			{
				move_buttons[i].Text = move_names[i] + " : " + keysConverter.ConvertToString(keys[i]);
			}
		}

		/// <summary>
		/// Binds the key pressed, with its Shift state, to the move of the focused button; a
		/// modifier alone binds nothing.
		/// </summary>
		private void buttonMove_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
			{
				return;
			}
			keys[Array.IndexOf(move_buttons, sender)] = e.Shift ? e.KeyCode | Keys.Shift : e.KeyCode;
			show_keys();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			key_settings.LeftKey = keys[0];
			key_settings.RightKey = keys[1];
			key_settings.UpKey = keys[2];
			key_settings.DownKey = keys[3];
		}
	}
}
