using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Multex
{
	/// <summary>
	/// MultexFrame の概要の説明です。
	/// </summary>
	public class MultexFrame : System.Windows.Forms.Form
	{
		// settings files
		private const string help_file			= "Multex.chm";
		private const string settings_file_name	= "Multex.mxi";

		private System.Windows.Forms.Panel panelCalc;
		private System.Windows.Forms.ComboBox comboBoxSize1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxSize2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCreateProblem;
		private System.Windows.Forms.CheckBox checkBoxSingleMode;
		private System.Windows.Forms.Button buttonAnswer;
		private System.Windows.Forms.Label labelAnswer;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemView;
		private System.Windows.Forms.MenuItem menuItemKeyboard;
		private System.Windows.Forms.MenuItem menuItemVersion;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.CheckBox checkBoxAutoAns;
		private Settings settings;
		private System.Windows.Forms.MenuItem menuItemLoadSettings;
		private System.Windows.Forms.MenuItem menuItemSaveSettings;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private MultexMultiplication mult;
		private System.Windows.Forms.HelpProvider helpProvider1;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MultexFrame()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			init();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MultexFrame));
			this.panelCalc = new System.Windows.Forms.Panel();
			this.comboBoxSize1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxSize2 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonCreateProblem = new System.Windows.Forms.Button();
			this.checkBoxSingleMode = new System.Windows.Forms.CheckBox();
			this.buttonAnswer = new System.Windows.Forms.Button();
			this.labelAnswer = new System.Windows.Forms.Label();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemKeyboard = new System.Windows.Forms.MenuItem();
			this.menuItemLoadSettings = new System.Windows.Forms.MenuItem();
			this.menuItemSaveSettings = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemVersion = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.checkBoxAutoAns = new System.Windows.Forms.CheckBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// panelCalc
			// 
			this.panelCalc.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panelCalc.Location = new System.Drawing.Point(0, 0);
			this.panelCalc.Name = "panelCalc";
			this.panelCalc.Size = new System.Drawing.Size(292, 294);
			this.panelCalc.TabIndex = 0;
			this.panelCalc.Resize += new System.EventHandler(this.panelCalc_Resize);
			this.panelCalc.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelCalc_Layout);
			// 
			// comboBoxSize1
			// 
			this.comboBoxSize1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.comboBoxSize1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSize1.Items.AddRange(new object[] {
															   "1",
															   "2",
															   "3",
															   "4",
															   "5",
															   "6",
															   "7",
															   "8",
															   "9",
															   "10"});
			this.comboBoxSize1.Location = new System.Drawing.Point(8, 304);
			this.comboBoxSize1.MaxDropDownItems = 10;
			this.comboBoxSize1.Name = "comboBoxSize1";
			this.comboBoxSize1.Size = new System.Drawing.Size(48, 20);
			this.comboBoxSize1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label1.Location = new System.Drawing.Point(64, 304);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 24);
			this.label1.TabIndex = 2;
			this.label1.Text = "桁×";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxSize2
			// 
			this.comboBoxSize2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.comboBoxSize2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSize2.Items.AddRange(new object[] {
															   "1",
															   "2",
															   "3",
															   "4",
															   "5",
															   "6",
															   "7",
															   "8",
															   "9",
															   "10"});
			this.comboBoxSize2.Location = new System.Drawing.Point(96, 304);
			this.comboBoxSize2.MaxDropDownItems = 10;
			this.comboBoxSize2.Name = "comboBoxSize2";
			this.comboBoxSize2.Size = new System.Drawing.Size(48, 20);
			this.comboBoxSize2.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label2.Location = new System.Drawing.Point(152, 304);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "桁の";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonCreateProblem
			// 
			this.buttonCreateProblem.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonCreateProblem.Location = new System.Drawing.Point(192, 304);
			this.buttonCreateProblem.Name = "buttonCreateProblem";
			this.buttonCreateProblem.Size = new System.Drawing.Size(88, 24);
			this.buttonCreateProblem.TabIndex = 5;
			this.buttonCreateProblem.Text = "問題を作る";
			this.buttonCreateProblem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonCreateProblem_KeyPress);
			this.buttonCreateProblem.Click += new System.EventHandler(this.buttonCreateProblem_Click);
			this.buttonCreateProblem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonCreateProblem_KeyDown);
			// 
			// checkBoxSingleMode
			// 
			this.checkBoxSingleMode.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.checkBoxSingleMode.Location = new System.Drawing.Point(8, 368);
			this.checkBoxSingleMode.Name = "checkBoxSingleMode";
			this.checkBoxSingleMode.Size = new System.Drawing.Size(120, 16);
			this.checkBoxSingleMode.TabIndex = 8;
			this.checkBoxSingleMode.Text = "1桁ずつ計算する";
			this.checkBoxSingleMode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBoxSingleMode_KeyPress);
			this.checkBoxSingleMode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBoxSingleMode_KeyDown);
			this.checkBoxSingleMode.CheckedChanged += new System.EventHandler(this.checkBoxSingleMode_CheckedChanged);
			// 
			// buttonAnswer
			// 
			this.buttonAnswer.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonAnswer.Location = new System.Drawing.Point(8, 336);
			this.buttonAnswer.Name = "buttonAnswer";
			this.buttonAnswer.Size = new System.Drawing.Size(88, 24);
			this.buttonAnswer.TabIndex = 6;
			this.buttonAnswer.Text = "答えを表示";
			this.buttonAnswer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonAnswer_KeyPress);
			this.buttonAnswer.Click += new System.EventHandler(this.buttonAnswer_Click);
			this.buttonAnswer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAnswer_KeyDown);
			// 
			// labelAnswer
			// 
			this.labelAnswer.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.labelAnswer.Location = new System.Drawing.Point(112, 336);
			this.labelAnswer.Name = "labelAnswer";
			this.labelAnswer.Size = new System.Drawing.Size(168, 24);
			this.labelAnswer.TabIndex = 7;
			this.labelAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemView,
																						 this.menuItemKeyboard,
																						 this.menuItemLoadSettings,
																						 this.menuItemSaveSettings,
																						 this.menuItemHelp,
																						 this.menuItemVersion,
																						 this.menuItemExit});
			// 
			// menuItemView
			// 
			this.menuItemView.Index = 0;
			this.menuItemView.Text = "表示の設定(&V)";
			this.menuItemView.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// menuItemKeyboard
			// 
			this.menuItemKeyboard.Index = 1;
			this.menuItemKeyboard.Text = "キーボードの設定(&K)";
			this.menuItemKeyboard.Click += new System.EventHandler(this.menuItemKeyboard_Click);
			// 
			// menuItemLoadSettings
			// 
			this.menuItemLoadSettings.Index = 2;
			this.menuItemLoadSettings.Text = "設定を読み込む(&L)";
			this.menuItemLoadSettings.Click += new System.EventHandler(this.menuItemLoadSettings_Click);
			// 
			// menuItemSaveSettings
			// 
			this.menuItemSaveSettings.Index = 3;
			this.menuItemSaveSettings.Text = "設定を保存(&S)";
			this.menuItemSaveSettings.Click += new System.EventHandler(this.menuItemSaveSettings_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 4;
			this.menuItemHelp.Text = "ヘルプ(&H)";
			this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
			// 
			// menuItemVersion
			// 
			this.menuItemVersion.Index = 5;
			this.menuItemVersion.Text = "バージョン情報(&A)";
			this.menuItemVersion.Click += new System.EventHandler(this.menuItemVersion_Click);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 6;
			this.menuItemExit.Text = "終了(&X)";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// checkBoxAutoAns
			// 
			this.checkBoxAutoAns.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.checkBoxAutoAns.Location = new System.Drawing.Point(176, 368);
			this.checkBoxAutoAns.Name = "checkBoxAutoAns";
			this.checkBoxAutoAns.Size = new System.Drawing.Size(112, 16);
			this.checkBoxAutoAns.TabIndex = 9;
			this.checkBoxAutoAns.Text = "答えの自動表示";
			this.checkBoxAutoAns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBoxAutoAns_KeyPress);
			this.checkBoxAutoAns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBoxAutoAns_KeyDown);
			this.checkBoxAutoAns.CheckedChanged += new System.EventHandler(this.checkBoxAutoAns_CheckedChanged);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = help_file;
			// 
			// MultexFrame
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 390);
			this.ContextMenu = this.contextMenu1;
			this.Controls.Add(this.checkBoxAutoAns);
			this.Controls.Add(this.labelAnswer);
			this.Controls.Add(this.buttonAnswer);
			this.Controls.Add(this.checkBoxSingleMode);
			this.Controls.Add(this.buttonCreateProblem);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxSize2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxSize1);
			this.Controls.Add(this.panelCalc);
			this.helpProvider1.SetHelpKeyword(this, "");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MultexFrame";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "かけ算の練習";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MultexFrame_Closing);
			this.Load += new System.EventHandler(this.MultexFrame_Load);
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]


		private static void Main() 
		{
			Application.Run(new MultexFrame());
		}

		////////////////////////////////////////////////////
		// public methods

		public void init()
		{
			settings = new Settings(settings_file_name, this.Font);
			load_settings();

			mult = new MultexMultiplication(
				this.panelCalc,
				this.labelAnswer,
				settings.get_key_settings(),
				settings.get_view_settings());

			mult.create_panels(2, 2);
			init_colors();
		}

		private void init_colors()
		{
			// Window
			this.BackColor = settings.get_view_settings().BodyBackColor;

			// Button
			settings.get_view_settings().SetButtonColors(this.buttonCreateProblem);
			settings.get_view_settings().SetButtonColors(this.buttonAnswer);

			// ComboBox
			this.comboBoxSize1.BackColor = settings.get_view_settings().TextBackColor;
			this.comboBoxSize1.ForeColor = settings.get_view_settings().TextTextColor;
			this.comboBoxSize2.BackColor = settings.get_view_settings().TextBackColor;
			this.comboBoxSize2.ForeColor = settings.get_view_settings().TextTextColor;

			// Label
			this.labelAnswer.BackColor = settings.get_view_settings().TextBackColor;
			this.labelAnswer.ForeColor = settings.get_view_settings().TextTextColor;
			this.label1.BackColor = settings.get_view_settings().BodyBackColor;
			this.label1.ForeColor = settings.get_view_settings().BodyTextColor;
			this.label2.BackColor = settings.get_view_settings().BodyBackColor;
			this.label2.ForeColor = settings.get_view_settings().BodyTextColor;

			// CheckBox
			this.checkBoxSingleMode.BackColor = settings.get_view_settings().BodyBackColor;
			this.checkBoxSingleMode.ForeColor = settings.get_view_settings().BodyTextColor;
			this.checkBoxAutoAns.BackColor = settings.get_view_settings().BodyBackColor;
			this.checkBoxAutoAns.ForeColor = settings.get_view_settings().BodyTextColor;

			// Panel
			this.panelCalc.BackColor = settings.get_view_settings().CalcAreaBackColor;
		}

		private void load_settings()
		{
			settings.load_settings();
		}

		private void load_settings_post_proc()
		{
			// window position & size
			this.Location = new Point(settings.Left, settings.Top);
			this.ClientSize = new Size(settings.Width, settings.Height);

			// magnitude settings
			this.comboBoxSize1.SelectedIndex = settings.Magnitude1;
			this.comboBoxSize2.SelectedIndex = settings.Magnitude2;

			// operation mode
			this.checkBoxSingleMode.Checked = settings.SingleOperationMode;
			this.checkBoxAutoAns.Checked = settings.AutoAnswerMode;
		}

		private void save_settings_pre_proc()
		{
			settings.Left = this.Location.X;
			settings.Top = this.Location.Y;
			settings.Width = this.ClientSize.Width;
			settings.Height = this.ClientSize.Height;

			settings.Magnitude1 = this.comboBoxSize1.SelectedIndex;
			settings.Magnitude2 = this.comboBoxSize2.SelectedIndex;

			settings.SingleOperationMode = this.checkBoxSingleMode.Checked;
			settings.AutoAnswerMode = this.checkBoxAutoAns.Checked;
		}

		private void save_settings()
		{
			this.save_settings_pre_proc();
			settings.save_settings();
		}

		private void load_settings_file()
		{
			this.save_settings_pre_proc();
			if (settings.load_settings_file())
			{
				this.init_colors();
				this.load_settings_post_proc();
				this.Refresh();
			}
		}

		private void save_settings_file()
		{
			this.save_settings_pre_proc();
			settings.save_settings_file();
		}

		private void help()
		{
			// Display Help
			try
			{
				Help.ShowHelp(this, help_file);
			}
			catch (Exception)
			{
			}
		}

		private void panelCalc_Resize(object sender, System.EventArgs e)
		{
			mult.show_calc();
		}

		private void panelCalc_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			mult.show_calc();
		}

		private void clear_answer()
		{
			this.labelAnswer.Text = "";
		}

		private void buttonCreateProblem_Click(object sender, System.EventArgs e)
		{
			this.clear_answer();

			mult.create_mult(
				this.comboBoxSize1.SelectedIndex + 1,
				this.comboBoxSize2.SelectedIndex + 1);
		}

		private void buttonAnswer_Click(object sender, System.EventArgs e)
		{
			mult.show_answer();
		}

		private void checkBoxSingleMode_CheckedChanged(object sender, System.EventArgs e)
		{
			mult.set_single_mode(this.checkBoxSingleMode.Checked);
		}

		private void checkBoxAutoAns_CheckedChanged(object sender, System.EventArgs e)
		{
			mult.set_auto_answer_mode(this.checkBoxAutoAns.Checked);
		}

		private void buttonCreateProblem_KeyDown(object sender, KeyEventArgs e)
		{
			mult.ExtKeyDown(e.KeyCode, e.Shift);
		}

		private void buttonAnswer_KeyDown(object sender, KeyEventArgs e)
		{
			mult.ExtKeyDown(e.KeyCode, e.Shift);
		}

		private void checkBoxSingleMode_KeyDown(object sender, KeyEventArgs e)
		{
			mult.ExtKeyDown(e.KeyCode, e.Shift);
		}

		private void checkBoxAutoAns_KeyDown(object sender, KeyEventArgs e)
		{
			mult.ExtKeyDown(e.KeyCode, e.Shift);
		}

		private void buttonCreateProblem_KeyPress(object sender, KeyPressEventArgs e)
		{
			clear_answer();
			mult.ExtKeyPress(e.KeyChar);
		}
	
		private void buttonAnswer_KeyPress(object sender, KeyPressEventArgs e)
		{
			clear_answer();
			mult.ExtKeyPress(e.KeyChar);
		}

		private void checkBoxSingleMode_KeyPress(object sender, KeyPressEventArgs e)
		{
			clear_answer();
			mult.ExtKeyPress(e.KeyChar);
		}

		private void checkBoxAutoAns_KeyPress(object sender, KeyPressEventArgs e)
		{
			clear_answer();
			mult.ExtKeyPress(e.KeyChar);
		}

		private void menuItemView_Click(object sender, System.EventArgs e)
		{
			FormViewSettings theFormViewSettings = new FormViewSettings(settings.get_view_settings());
			if (theFormViewSettings.ShowDialog() == DialogResult.OK)
			{
				init_colors();
				Refresh();
			}
		}

		private void menuItemKeyboard_Click(object sender, System.EventArgs e)
		{
			FormKeyboardSettings theFormKeyboardSettings = new FormKeyboardSettings(
				settings.get_key_settings(), settings.get_view_settings());

			theFormKeyboardSettings.ShowDialog();
		}

		private void menuItemVersion_Click(object sender, System.EventArgs e)
		{
			FormAboutDialog theFormAboutDialog = new FormAboutDialog(settings.get_view_settings());
			theFormAboutDialog.ShowDialog();
		}

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void MultexFrame_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			save_settings();
		}

		private void MultexFrame_Load(object sender, System.EventArgs e)
		{
			load_settings_post_proc();
		}

		private void menuItemLoadSettings_Click(object sender, System.EventArgs e)
		{
			load_settings_file();
		}

		private void menuItemSaveSettings_Click(object sender, System.EventArgs e)
		{
			save_settings_file();
		}

		private void menuItemHelp_Click(object sender, System.EventArgs e)
		{
			help();
		}

		/// <summary>
		/// F1 opens the help file here: under Mono, helpProvider1 only shows a help string.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F1)
			{
				help();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
