/*
 * Drives the main window end to end on real WinForms controls. Each test starts a fresh
 * MultexFrame, finds controls by name and clicks them or raises key events through reflection. It
 * then reads the grid back, either as text rows or as the background colour painted in each cell.
 * Modal dialogs are handled by a timer that ticks inside the dialog's own message loop. The
 * settings file is deleted before and after each test, and parallel runs are turned off because
 * all tests share that file and the work folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Multex.Tests
{
	/// <summary>
	/// Drives MultexFrame as a user does: its combo boxes, buttons, check boxes, key events, menu
	/// and dialogs. Multex.mxi lies beside the program, which is the test host here.
	/// </summary>
	public class MultexFrameTests : IDisposable
	{
		/// <summary>
		/// The frame reads this file at start and writes it on close, so deleting it makes each
		/// test begin from the defaults.
		/// </summary>
		private static readonly string settings_file = Path.Combine(Application.StartupPath, "Multex.mxi");
		/// <summary>
		/// Holds the files that tests write and pick in dialogs; it is created if needed and left
		/// in place between runs.
		/// </summary>
		private static readonly string work = Path.Combine(Path.GetTempPath(), "multex-tests");
		private MultexFrame frame;

		public MultexFrameTests()
		{
			// File.Delete does not throw when the file is absent, so this also works on a clean
			// first run.
			File.Delete(settings_file);
			Directory.CreateDirectory(work);
		}

		public void Dispose()
		{
			frame.Dispose();
			File.Delete(settings_file);
		}

		////////////////////////////////////////////////////
		// helpers

		private void start()
		{
			frame = new MultexFrame();
			frame.Show();
			// Lets the form handle its load and layout messages, so the controls exist and have
			// their sizes before a test inspects them.
			Application.DoEvents();
		}

		private T find<T>(Control parent, string name) where T : Control
		{
			// Searches all nested children and takes the first match; a name that is not found
			// throws on the [0] index.
			return (T)parent.Controls.Find(name, true)[0];
		}

		private T find<T>(string name) where T : Control
		{
			return find<T>(frame, name);
		}

		private static void raise(Control control, string method, EventArgs e)
		{
			// OnKeyPress and OnKeyDown are protected, so they are reached through reflection; the
			// frame's handlers run as though the key had arrived, without needing focus.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
			Application.DoEvents();
		}

		/// <summary>Keys typed while 答えを表示 has the focus.</summary>
		private void type(string digits)
		{
			foreach (char digit in digits)
			{
				// Every character is sent, letters included, so tests can see which keys the frame
				// ignores and which ones clear the answer.
				raise(find<Button>("buttonAnswer"), "OnKeyPress", new KeyPressEventArgs(digit));
			}
		}

		private void key_down(Keys keys)
		{
			raise(find<Button>("buttonAnswer"), "OnKeyDown", new KeyEventArgs(keys));
		}

		private void create_problem(int digits1, int digits2)
		{
			// The combo index is the digit count minus one; for example, create_problem(10, 10)
			// selects index 9 in both boxes.
			find<ComboBox>("comboBoxSize1").SelectedIndex = digits1 - 1;
			find<ComboBox>("comboBoxSize2").SelectedIndex = digits2 - 1;
			find<Button>("buttonCreateProblem").PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Shows a modal dialog through open, and runs drive on it once it is up.
		/// </summary>
		private static void with_dialog(Action open, Action<Form> drive)
		{
			// A WinForms Timer ticks on the UI thread, and ShowDialog's modal loop still
			// dispatches those ticks, so drive runs while open() is blocked.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Takes the last modal form, so when dialogs are nested the innermost one is
				// driven.
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
				if (dialog != null)
				{
					// The timer is stopped before drive so that a drive which opens its own modal
					// loop does not get this tick again.
					timer.Stop();
					drive(dialog);
				}
			};
			timer.Start();
			open();
			// Stops the timer when open returned without a modal form having been found.
			timer.Stop();
		}

		/// <summary>Types a path into Mono's file dialog and presses Open or Save.</summary>
		private static void choose_file(Form dialog, string path)
		{
			// The editable combo (DropDown style) takes the path, and the first button with no
			// DialogResult of its own is taken as Open or Save.
			dialog.Controls.OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			dialog.Controls.OfType<Button>().First(button => button.DialogResult == DialogResult.None).PerformClick();
		}

		private static void cancel(Form dialog)
		{
			dialog.Controls.OfType<Button>().First(button => button.DialogResult == DialogResult.Cancel).PerformClick();
		}

		private Control[] cells()
		{
			// Rules and other non-grid controls are dropped by keeping only the square controls.
			return find<Panel>("panelCalc").Controls.Cast<Control>().Where(cell => cell.Width == cell.Height).ToArray();
		}

		/// <summary>
		/// The grid row by row (rules left out), a character a column: each cell as picked by
		/// show, a space where there is no cell.
		/// </summary>
		private string[] picture(Func<Control, char> show)
		{
			Control[] all = cells();
			int size = all[0].Width;
			int left = all.Min(cell => cell.Left);
			// This assumes all cells have one size and sit on one grid; for example, width 40 with
			// Left values from 10 to 170 gives (170-10)/40+1 = 5 columns.
			int columns = (all.Max(cell => cell.Left) - left) / size + 1;
			// Rows are grouped by Top and ordered from top to bottom, and each cell writes its
			// character into the column given by its offset.
			return all.GroupBy(cell => cell.Top).OrderBy(row => row.Key).Select(row =>
			{
				char[] line = new string(' ', columns).ToCharArray();
				foreach (Control cell in row)
				{
					line[(cell.Left - left) / size] = show(cell);
				}
				return new string(line);
			}).ToArray();
		}

		private string[] texts()
		{
			// An empty cell shows as '_', so the operator cell's '×' and gaps with no cell stay
			// visible in the rows.
			return picture(cell => cell.Text.Length == 0 ? '_' : cell.Text[0]);
		}

		private static Color pixel(Control cell, int x, int y)
		{
			using (Bitmap bitmap = new Bitmap(cell.Width, cell.Height))
			{
				// DrawToBitmap renders the cell as it paints on screen, so the highlight colours
				// can be read back from the bitmap.
				cell.DrawToBitmap(bitmap, new Rectangle(0, 0, cell.Width, cell.Height));
				return bitmap.GetPixel(x, y);
			}
		}

		/// <summary>Each cell's mark as painted: Source, Destination, Updating or '.'.</summary>
		private string[] marks()
		{
			// Colours are compared by ARGB value because Color equality also compares whether a
			// colour is named.
			int source = Color.LightSkyBlue.ToArgb();
			int destination = Color.LightPink.ToArgb();
			int updating = Color.Yellow.ToArgb();
			return picture(cell =>
			{
				// Point (2, 2) lies inside the cell, clear of its edge, so it reads the
				// background.
				int back = pixel(cell, 2, 2).ToArgb();
				return back == source ? 'S' : back == destination ? 'D' : back == updating ? 'U' : '.';
			});
		}

		////////////////////////////////////////////////////
		// start, problem, working, answer

		[Fact]
		public void start_shows_an_empty_two_by_two_grid_and_the_controls()
		{
			start();

			// For 2 × 2 the layout is two operand rows, then two partial-product rows of three
			// cells shifted one column, then a four-cell result row.
			Assert.Equal(new[] { "   __", "×  __", "  ___", " ___ ", " ____" }, texts());
			Assert.Equal("2", find<ComboBox>("comboBoxSize1").Text);
			Assert.Equal("2", find<ComboBox>("comboBoxSize2").Text);
			Assert.False(find<CheckBox>("checkBoxSingleMode").Checked);
			// Later tests use items 0 (view settings), 1 (keyboard), 2 (load), 3 (save), 5 (about)
			// and 6 (close).
			Assert.Equal(7, frame.ContextMenu.MenuItems.Count);
		}

		[Theory]
		[InlineData(3, 1, new[] { "  ddd", "×   d", " ____" })]
		[InlineData(1, 3, new[] { "    d", "× ddd", "   __", "  __ ", " __  ", " ____" })]
		public void a_problem_has_exactly_the_digits_chosen_in_the_long_multiplication_layout(int digits1, int digits2, string[] layout)
		{
			start();
			create_problem(digits1, digits2);

			string[] rows = texts();
			// Digits are mapped to 'd' so that the random operands do not matter; for 3 × 1 there
			// are no partial rows, only a four-cell result row.
			Assert.Equal(layout, rows.Select(row => new string(row.Select(c => char.IsDigit(c) ? 'd' : c).ToArray())).ToArray());
			Assert.NotEqual('0', rows[0].Trim()[0]);
			// Substring(1) drops the '×' so that the check sees the second operand's leading
			// digit.
			Assert.NotEqual('0', rows[1].Substring(1).Trim()[0]);
		}

		[Fact]
		public void the_answer_is_the_product_and_the_next_key_or_problem_clears_it()
		{
			start();
			create_problem(10, 10);
			string[] rows = texts();
			// Decimal is used because a 10-digit by 10-digit product can reach 20 digits, which is
			// beyond long.
			decimal number1 = decimal.Parse(rows[0].Trim());
			decimal number2 = decimal.Parse(rows[1].Substring(1).Trim());

			find<Button>("buttonAnswer").PerformClick();
			Assert.Equal((number1 * number2).ToString(), find<Label>("labelAnswer").Text);
			// Any key press clears the shown answer, even one that is not a digit.
			type("x");
			Assert.Equal("", find<Label>("labelAnswer").Text);

			find<Button>("buttonAnswer").PerformClick();
			create_problem(2, 2);
			Assert.Equal("", find<Label>("labelAnswer").Text);
		}

		[Fact]
		public void digits_go_into_the_cursor_cell_and_the_move_keys_move_it()
		{
			start();
			create_problem(2, 2);

			type("12a3");
			// Digits fill the first partial row from the right, so "12a3" gives "321" with 'a'
			// ignored; the cursor then moves to the rightmost cell of the next row.
			Assert.Equal(new[] { "  321", " ___ ", " ____" }, texts().Skip(2));
			Assert.Equal(new[] { "  ...", " ..U ", " ...." }, marks().Skip(2));

			// S, S, D move the cursor down, down and right; the second S cannot go past the last
			// row, and J has no binding yet.
			key_down(Keys.S);
			key_down(Keys.S);
			key_down(Keys.D);
			key_down(Keys.J);
			type("4");
			// After 4 is written in the rightmost result cell, the cursor steps one cell left.
			Assert.Equal(new[] { "  321", " ___ ", " ___4" }, texts().Skip(2));
			Assert.Equal(new[] { "  ...", " ... ", " ..U." }, marks().Skip(2));

			key_down(Keys.W);
			key_down(Keys.A);
			Assert.Equal(new[] { "  ...", " .U. ", " ...." }, marks().Skip(2));
		}

		/// <summary>
		/// Each write moves S, which marks the pair of operand digits being multiplied, together
		/// with U, the cell to write. This runs along the partial rows and then into the summing of
		/// the result row column by column.
		/// </summary>
		[Fact]
		public void single_mode_leads_the_steps_of_long_multiplication()
		{
			start();
			create_problem(2, 2);
			find<CheckBox>("checkBoxSingleMode").Checked = true;

			Assert.Equal(new[] { "   .S", ".  .S", "  ..U", " ... ", " ...." }, marks());
			type("1");
			Assert.Equal(new[] { "   S.", ".  .S", "  DU.", " ... ", " ...." }, marks());
			type("23");
			Assert.Equal(new[] { "   .S", ".  S.", "  ...", " ..U ", " ...." }, marks());
			type("456");
			Assert.Equal(new[] { "   ..", ".  ..", "  ..S", " ... ", " ...U" }, marks());
			type("7");
			Assert.Equal(new[] { "   ..", ".  ..", "  .S.", " ..S ", " ..U." }, marks());
			type("89");
			Assert.Equal(new[] { "   ..", ".  ..", "  ...", " S.. ", " U..." }, marks());
			// In this mode D does not move the cursor, so the 0 still lands in the leftmost result
			// cell; that ends the steps, and no cell stays marked.
			key_down(Keys.D);
			type("0");
			Assert.Equal(new[] { "  321", " 654 ", " 0987" }, texts().Skip(2));
			Assert.DoesNotContain(marks(), row => row.Trim('.', ' ').Length > 0);

			find<CheckBox>("checkBoxSingleMode").Checked = false;
			create_problem(2, 2);
			type("1");
			Assert.Equal(new[] { "   ..", ".  ..", "  .U.", " ... ", " ...." }, marks());
		}

		[Fact]
		public void auto_answer_shows_the_product_once_the_last_result_cell_is_written()
		{
			start();
			find<CheckBox>("checkBoxAutoAns").Checked = true;
			create_problem(2, 1);

			// For 2 × 1 the result row has three cells, and the answer appears only once the third
			// one is written.
			type("12");
			Assert.Equal("", find<Label>("labelAnswer").Text);
			type("3");
			string[] rows = texts();
			Assert.Equal((int.Parse(rows[0].Trim()) * int.Parse(rows[1].Substring(1).Trim())).ToString(), find<Label>("labelAnswer").Text);
		}

		[Fact]
		public void the_grid_refits_the_calc_area_when_the_window_is_resized()
		{
			start();
			Panel panel = find<Panel>("panelCalc");
			int size = cells()[0].Width;

			frame.ClientSize = new Size(600, 800);
			Application.DoEvents();

			Assert.True(cells()[0].Width > 2 * size);
			// Every panel control, rules included, must stay inside the panel after the cells have
			// grown.
			Assert.All(panel.Controls.Cast<Control>(), cell => Assert.True(panel.ClientRectangle.Contains(cell.Bounds)));
		}

		////////////////////////////////////////////////////
		// settings

		[Fact]
		public void closing_saves_the_settings_and_the_next_start_restores_them()
		{
			start();
			frame.ClientSize = new Size(400, 500);
			find<ComboBox>("comboBoxSize1").SelectedIndex = 4;
			find<CheckBox>("checkBoxAutoAns").Checked = true;
			// Item 6 closes the window, and closing writes the settings file; the combo index is
			// stored as it is, so index 4 is saved as Magnitude1=4.
			frame.ContextMenu.MenuItems[6].PerformClick();

			Assert.Contains("Magnitude1=4", File.ReadAllLines(settings_file));
			frame.Dispose();
			start();
			Assert.Equal(new Size(400, 500), frame.ClientSize);
			Assert.Equal(4, find<ComboBox>("comboBoxSize1").SelectedIndex);
			Assert.True(find<CheckBox>("checkBoxAutoAns").Checked);
		}

		[Fact]
		public void a_settings_line_that_cannot_be_read_leaves_its_value_and_the_rest_loads()
		{
			File.WriteAllLines(settings_file, new[] { "Width=wide", "no separator", "Magnitude1=6", "BodyBackColor=Red" });
			start();

			// "wide" does not parse, so the width keeps the value it has when no file is loaded,
			// and the line without '=' is skipped; the lines after them still apply.
			Assert.Equal(292, frame.ClientSize.Width);
			Assert.Equal(6, find<ComboBox>("comboBoxSize1").SelectedIndex);
			Assert.Equal(Color.Red.ToArgb(), frame.BackColor.ToArgb());
		}

		[Fact]
		public void save_settings_writes_every_setting_to_the_file_chosen()
		{
			string file = Path.Combine(work, "saved.mxi");
			File.Delete(file);
			start();
			find<ComboBox>("comboBoxSize2").SelectedIndex = 7;

			with_dialog(() => frame.ContextMenu.MenuItems[3].PerformClick(), dialog => choose_file(dialog, file));

			// Each key is cut at its first '='; the file holds these keys in this fixed order,
			// with the colours in ViewSettings declaration order.
			string[] lines = File.ReadAllLines(file);
			Assert.Contains("Magnitude2=7", lines);
			Assert.Equal(new[] { "Left", "Top", "Width", "Height", "Magnitude1", "Magnitude2", "SingleOperationMode", "AutoAnswerMode",
				"CalcAreaTextColor", "CalcAreaBackColor", "CalcAreaFrameColor", "CalcAreaFrameBackColor", "CalcAreaUnderlineColor",
				"CalcAreaSourceBackColor", "CalcAreaDestinationBackColor", "CalcAreaUpdatingBackColor", "BodyBackColor", "BodyTextColor",
				"ButtonBackColor", "ButtonTextColor", "TextBackColor", "TextTextColor", "MainFont", "UseImage",
				"LeftKey", "RightKey", "UpKey", "DownKey", "Image0", "Image1", "Image2", "Image3", "Image4", "Image5", "Image6", "Image7", "Image8", "Image9" },
				lines.Select(line => line.Substring(0, line.IndexOf('='))).ToArray());
		}

		[Fact]
		public void load_settings_applies_the_file_chosen_at_once_and_cancel_changes_nothing()
		{
			string file = Path.Combine(work, "loaded.mxi");
			File.WriteAllLines(file, new[] { "Magnitude2=5", "SingleOperationMode=True", "BodyBackColor=Red", "CalcAreaFrameBackColor=Blue" });
			start();

			// Cancelling the open dialog leaves the default index 1 (two digits) in place.
			with_dialog(() => frame.ContextMenu.MenuItems[2].PerformClick(), dialog => cancel(dialog));
			Assert.Equal(1, find<ComboBox>("comboBoxSize2").SelectedIndex);

			with_dialog(() => frame.ContextMenu.MenuItems[2].PerformClick(), dialog => choose_file(dialog, file));
			Assert.Equal(5, find<ComboBox>("comboBoxSize2").SelectedIndex);
			Assert.True(find<CheckBox>("checkBoxSingleMode").Checked);
			Assert.Equal(Color.Red.ToArgb(), frame.BackColor.ToArgb());
			// The last cell found is painted in CalcAreaFrameBackColor, so its pixel shows whether
			// the loaded grid colours were applied.
			Assert.Equal(Color.Blue.ToArgb(), pixel(cells().Last(), 2, 2).ToArgb());
		}

		[Fact]
		public void view_settings_ok_repaints_the_window_and_the_grid_and_cancel_keeps_the_colours()
		{
			start();

			with_dialog(() => frame.ContextMenu.MenuItems[0].PerformClick(), dialog =>
			{
				// The picture box colour is set directly, skipping the colour picker, since OK
				// takes the colours from these boxes.
				find<PictureBox>(dialog, "pictureBoxBodyBackColor").BackColor = Color.Green;
				cancel(dialog);
			});
			Assert.NotEqual(Color.Green.ToArgb(), frame.BackColor.ToArgb());

			with_dialog(() => frame.ContextMenu.MenuItems[0].PerformClick(), dialog =>
			{
				find<PictureBox>(dialog, "pictureBoxBodyBackColor").BackColor = Color.Green;
				find<PictureBox>(dialog, "pictureBoxCalcAreaFrameBackColor").BackColor = Color.Orange;
				find<Button>(dialog, "buttonOK").PerformClick();
			});
			Assert.Equal(Color.Green.ToArgb(), frame.BackColor.ToArgb());
			Assert.Equal(Color.Orange.ToArgb(), pixel(cells().Last(), 2, 2).ToArgb());
		}

		////////////////////////////////////////////////////
		// image, keyboard and about dialogs

		/// <summary>
		/// 表示の設定 → 画像の設定: a file for each digit (0-4 a red image, 5-9 a file that is no
		/// image), OK, 画像を使う, OK.
		/// </summary>
		private void set_images(string image, string not_image)
		{
			// Three dialogs are nested here; each with_dialog drives the innermost modal form open
			// at that moment.
			with_dialog(() => frame.ContextMenu.MenuItems[0].PerformClick(), view =>
			{
				with_dialog(() => find<Button>(view, "buttonImageSettings").PerformClick(), images =>
				{
					for (int digit = 0; digit < 10; digit++)
					{
						find<ListBox>(images, "listBoxDigits").SelectedIndex = digit;
						// The lambda captures the shared loop variable, but it runs before open
						// returns, so it sees the current digit.
						with_dialog(() => find<Button>(images, "buttonSelect").PerformClick(), dialog => choose_file(dialog, digit < 5 ? image : not_image));
					}
					find<Button>(images, "buttonOK").PerformClick();
				});
				find<CheckBox>(view, "checkBoxImage").Checked = true;
				find<Button>(view, "buttonOK").PerformClick();
			});
		}

		[Fact]
		public void digits_with_an_image_show_it_in_the_grid_and_the_others_show_text()
		{
			string image = Path.Combine(work, "red.png");
			string not_image = Path.Combine(work, "not-an-image.png");
			using (Bitmap bitmap = new Bitmap(8, 8))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Red);
				bitmap.Save(image);
			}
			File.WriteAllText(not_image, "text");
			start();
			create_problem(4, 4);
			set_images(image, not_image);

			Control[] digits = cells().Where(cell => cell.Text.Length == 1 && char.IsDigit(cell.Text[0])).ToArray();
			// Digits 0 to 4 show the red image at their centre, while 5 to 9, whose file is not an
			// image, fall back to text.
			Assert.All(digits, cell => Assert.Equal(cell.Text[0] < '5', pixel(cell, cell.Width / 2, cell.Height / 2).ToArgb() == Color.Red.ToArgb()));
			frame.Close();
			// Paths are saved as chosen, including the one that failed to load as an image.
			Assert.Contains("Image0=" + image, File.ReadAllLines(settings_file));
			Assert.Contains("Image9=" + not_image, File.ReadAllLines(settings_file));
		}

		[Fact]
		public void a_key_bound_in_keyboard_settings_moves_the_cursor_in_the_grid()
		{
			start();
			create_problem(2, 2);
			type("1");

			with_dialog(() => frame.ContextMenu.MenuItems[1].PerformClick(), dialog =>
			{
				// Pressing Shift+J on buttonLeft binds it to move left; after OK, A no longer
				// moves the cursor, plain J does not either, and Shift+J does.
				raise(find<Button>(dialog, "buttonLeft"), "OnKeyDown", new KeyEventArgs(Keys.J | Keys.Shift));
				find<Button>(dialog, "buttonOK").PerformClick();
			});
			key_down(Keys.A);
			Assert.Equal("  .U.", marks()[2]);
			key_down(Keys.J);
			Assert.Equal("  .U.", marks()[2]);
			key_down(Keys.J | Keys.Shift);
			Assert.Equal("  U..", marks()[2]);
		}

		[Fact]
		public void the_about_dialog_shows_the_name_and_the_assembly_version()
		{
			start();
			string name = null;
			string version = null;

			with_dialog(() => frame.ContextMenu.MenuItems[5].PerformClick(), dialog =>
			{
				name = find<Label>(dialog, "labelName").Text;
				version = find<Label>(dialog, "labelVersion").Text;
				// The dialog's AcceptButton closes it and returns control to with_dialog.
				dialog.AcceptButton.PerformClick();
			});

			Assert.Equal("かけ算の練習", name);
			Assert.Contains(typeof(MultexFrame).Assembly.GetName().Version.ToString(), version);
		}
	}
}
