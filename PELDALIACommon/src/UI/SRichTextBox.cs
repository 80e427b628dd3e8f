/*
 * Wraps a RichTextBox in a user control with a hideable search strip holding a text box, next and
 * previous buttons, and match-case and whole-word check boxes. The constructor builds every child
 * control, routes key presses from both the editor and the search box to one handler, and applies
 * the visibility and dock settings last, because those properties write straight into the
 * children. Button clicks and shortcuts all end in Search, which calls RichTextBox.Find just past
 * or just before the current selection and selects any match. Static Default* fields seed each new
 * instance, and the instance properties can change it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDALIA.Common.Attributes;
using PELDALIA.Common.Properties;
using System.ComponentModel;
using System.Drawing.Design;

namespace PELDALIA.Common.UI
{
	[LocalizedCategory("Category_UI", typeof(LResources)), Settings,
	LocalizedDisplayName("UI_SRichTextBox_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_Description", typeof(LResources))]
	public class SRichTextBox : UserControl
	{
		#region Defaults
		/// <summary>
		/// Static defaults are read only when an instance is constructed, so changing one later
		/// affects controls created afterwards, not existing ones.
		/// </summary>
		[Settings, LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_SearchDock_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_SearchDock_Description", typeof(LResources)), DefaultValue(typeof(DockStyle), "DockStyle.Bottom")]
		public static DockStyle DefaultSearchDock = DockStyle.Bottom;

		[Settings, LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_UseNext_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UseNext_Description", typeof(LResources)), DefaultValue(true)]
		public static bool DefaultUseNext = true;

		[Settings, LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_UsePrevious_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UsePrevious_Description", typeof(LResources)), DefaultValue(true)]
		public static bool DefaultUsePrevious = true;

		[Settings, LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_UseMatchCase_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UseMatchCase_Description", typeof(LResources)), DefaultValue(true)]
		public static bool DefaultUseMatchCase = true;

		[Settings, LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_UseWholeWord_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UseWholeWord_Description", typeof(LResources)), DefaultValue(false)]
		public static bool DefaultUseWholeWord = false;

		/// <summary>
		/// Shortcut defaults are compared whole against KeyEventArgs.KeyData, so modifiers must
		/// match exactly: Control | F fires for Ctrl+F but not for Ctrl+Shift+F.
		/// </summary>
		[Settings, LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_ShowSearchKeys_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_ShowSearchKeys_Description", typeof(LResources)), DefaultValue(typeof(Keys), "131142")]
		public static Keys DefaultShowSearchKeys = Keys.Control | Keys.F;

		[Settings, LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_HideSearchKeys_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_HideSearchKeys_Description", typeof(LResources)), DefaultValue(typeof(Keys), "27")]
		public static Keys DefaultHideSearchKeys = Keys.Escape;

		[Settings, LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_NextShortcut_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_NextShortcut_Description", typeof(LResources)), DefaultValue(typeof(Keys), "131111")]
		public static Keys DefaultNextShortcut = (Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control);

		[Settings, LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_PreviousShortcut_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_PreviousShortcut_Description", typeof(LResources)), DefaultValue(typeof(Keys), "131109")]
		public static Keys DefaultPreviousShortcut = (Keys.LButton | Keys.MButton | Keys.Space | Keys.Control);

		[Settings, LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDisplayName("UI_SRichTextBox_EnterSearches_Name", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_EnterSearches_Description", typeof(LResources)), DefaultValue(true)]
		public static bool DefaultEnterSearches = true;
		#endregion

		/// <summary>
		/// Inner editor; it fills whatever space the search panel leaves and receives both the
		/// keyDown and TextChanged hooks.
		/// </summary>
		private RichTextBox _rtb;

		private Panel _search_panel;
		private TextBox _search;
		private Button _search_next;
		private Button _search_previous;
		private CheckBox _match_case;
		private CheckBox _whole_word;

		/// <summary>
		/// Copied from the static defaults in the constructor, then read by keyDown on every key
		/// press, so later changes through the properties take effect at once.
		/// </summary>
		private Keys _show_search_keys;
		private Keys _hide_search_keys;
		private Keys _next_shortcut;
		private Keys _previous_shortcut;

		private bool _enter_searchs;

		/// <summary>
		/// Creates all children first and sets UseNext, UsePrevious, UseMatchCase, UseWholeWord and
		/// SearchDock at the end, since those setters dereference the child controls and would fail
		/// on null if moved above their creation.
		/// </summary>
		public SRichTextBox(DockStyle search_dock,
			bool next, bool previous, bool match_case, bool whole_word)
			: base()
		{
			_show_search_keys = DefaultShowSearchKeys;
			_hide_search_keys = DefaultHideSearchKeys;
			_next_shortcut = DefaultNextShortcut;
			_previous_shortcut = DefaultPreviousShortcut;
			_enter_searchs = DefaultEnterSearches;
			#region Searching
			#region Search Components
			_search = new TextBox();
			_search.Dock = DockStyle.Left;
			// The search box and the editor share keyDown, so the show, hide, next and previous
			// shortcuts work whichever of them has focus.
			_search.KeyDown += new KeyEventHandler(keyDown);

			_search_next = new Button();
			_search_next.Dock = DockStyle.Left;
			_search_next.Text = Properties.LResources.UI_SRichTextBox__search_next_Text;
			// Next and previous share searchHandler, which tells them apart by the sender.
			_search_next.Click += new EventHandler(searchHandler);

			_search_previous = new Button();
			_search_previous.Dock = DockStyle.Left;
			_search_previous.Text = Properties.LResources.UI_SRichTextBox__search_previous_Text;
			_search_previous.Click += new EventHandler(searchHandler);

			_match_case = new CheckBox();
			_match_case.Dock = DockStyle.Left;
			_match_case.Text = Properties.LResources.UI_SRichTextBox__match_case_Text;

			_whole_word = new CheckBox();
			_whole_word.Dock = DockStyle.Left;
			_whole_word.Text = Properties.LResources.UI_SRichTextBox__whole_word_Text;

			_search_panel = new Panel();
			// The panel takes the text box height so the strip is one input row tall.
			_search_panel.Height = _search.Height;
			// Left-docked controls are laid out starting from the last one in the collection, so
			// the strip reads left to right: search box, next, previous, match case, whole word.
			_search_panel.Controls.AddRange(
				new Control[] { _whole_word, _match_case, _search_previous, _search_next, _search });

			// The strip starts hidden; keyDown shows it when ShowSearchKeys is pressed.
			_search_panel.Visible = false;

			#endregion
			#endregion

			#region Operation
			_rtb = new RichTextBox();
			_rtb.Dock = DockStyle.Fill;
			// Keeping the selection drawn without focus lets a match found while typing in the
			// search box stay highlighted in the editor.
			_rtb.HideSelection = false;
			_rtb.KeyDown += new KeyEventHandler(keyDown);
			_rtb.TextChanged += new EventHandler(_rtb_TextChanged);
			#endregion

			// The panel comes later in the collection, so it is docked before the Fill editor and
			// the editor takes only the remaining area.
			this.Controls.AddRange(new Control[] { _rtb, _search_panel });

			UseNext = next;
			UsePrevious = previous;
			UseMatchCase = match_case;
			UseWholeWord = whole_word;
			SearchDock = search_dock;
		}

		/// <summary>
		/// Omitted settings come from the matching static defaults, and every overload ends in the
		/// full constructor.
		/// </summary>
		public SRichTextBox(DockStyle search_dock)
			: this(search_dock,
				DefaultUseNext, DefaultUsePrevious, DefaultUseMatchCase, DefaultUseWholeWord)
		{ }

		public SRichTextBox(bool next, bool previous, bool match_case, bool whole_word)
			: this(DefaultSearchDock, next, previous, match_case, whole_word)
		{ }

		public SRichTextBox()
			: this(DefaultSearchDock)
		{ }

		/// <summary>
		/// Tests the keys in a fixed order, so if two settings share one key combination the
		/// earlier branch wins; for example, with NextShortcut equal to ShowSearchKeys the panel
		/// opens and no search runs.
		/// </summary>
		private void keyDown(object sender, KeyEventArgs e)
		{
			// Handled is set only when a branch matched, so every other key still reaches the
			// search box or editor normally.
			bool proccesed = true;
			if (e.KeyData == ShowSearchKeys)
			{
				_search_panel.Visible = true;
				_search.Focus();
			}
			else if (e.KeyData == HideSearchKeys)
			{
				_search_panel.Visible = false;
			}
			else if (e.KeyData == NextShortcut && _search_next.CanSelect)
			{
				// CanSelect is false while the button or any parent is invisible or disabled, so
				// the next and previous shortcuts do nothing while the strip is hidden or the
				// button is turned off through UseNext or UsePrevious.
				_search_next.PerformClick();
			}
			else if (e.KeyData == PreviousShortcut && _search_previous.CanSelect)
			{
				_search_previous.PerformClick();
			}
			else if (sender == _search && e.KeyData == Keys.Enter && EnterSearches && _search_next.CanSelect)
			{
				// Enter searches forward only when pressed in the search box; in the editor it is
				// left unhandled and still reaches the text.
				_search_next.PerformClick();
			}
			else { proccesed = false; }
			e.Handled = proccesed;
		}

		/// <summary>
		/// The previous button passes Reverse; the next button passes no flags, so Search looks
		/// forward.
		/// </summary>
		private void searchHandler(object sender, EventArgs e)
		{ Search(_search.Text, (sender == _search_previous ? RichTextBoxFinds.Reverse : 0)); }

		/// <summary>
		/// Text is delegated to the inner editor, so its changes are re-raised as this control's
		/// TextChanged.
		/// </summary>
		private void _rtb_TextChanged(object sender, EventArgs e)
		{ this.OnTextChanged(e); }

		/// <summary>
		/// Adds MatchCase and WholeWord from the check boxes to whatever flags the caller passed,
		/// searches relative to the current selection and selects a hit; Find returns -1 when
		/// nothing is found, which leaves the selection unchanged.
		/// </summary>
		public void Search(string text, RichTextBoxFinds options)
		{
			if (_match_case.Checked) options |= RichTextBoxFinds.MatchCase;
			if (_whole_word.Checked) options |= RichTextBoxFinds.WholeWord;

			int start = -1;

			if ((options & RichTextBoxFinds.Reverse) == 0)
			{
				// Forward search starts one character past the selection start so the current
				// match is skipped; for example, with a match selected at 5 the search begins at
				// 6, and Math.Min keeps the start within TextLength when the caret is at the end.
				start = _rtb.Find(text, Math.Min(_rtb.SelectionStart + 1, _rtb.TextLength), options);
			}
			else
			{
				// Reverse search runs from 0 to one before the selection's end, so the selected
				// match no longer fits and the one before it is returned; for example, a selection
				// at 5 of length 3 limits the range to 7.
				start = _rtb.Find(text, 0, _rtb.SelectionStart + _rtb.SelectionLength - 1, options);
			}

			if (start >= 0)
			{
				_rtb.SelectionStart = start;
				// The selection length is taken from the search text, which equals the match
				// length under these find options.
				_rtb.SelectionLength = text.Length;
			}
		}

		#region Properties
		#region Désign
		[LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_SearchDock_Description", typeof(LResources)), DefaultValue(typeof(DockStyle), "DockStyle.Bottom")]
		public virtual DockStyle SearchDock
		{
			// The dock is stored on the panel itself; for example, Top puts the strip above the
			// editor.
			get { return _search_panel.Dock; }
			set { _search_panel.Dock = value; }
		}

		[LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UseNext_Description", typeof(LResources)), DefaultValue(true)]
		public virtual bool UseNext
		{
			// The Use* properties have no backing fields: they read and write the visibility of
			// the matching child, which also decides through CanSelect whether keyDown can click
			// that button.
			get { return _search_next.Visible; }
			set { _search_next.Visible = value; }
		}

		[LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UsePrevious_Description", typeof(LResources)), DefaultValue(true)]
		public virtual bool UsePrevious
		{
			get { return _search_previous.Visible; }
			set { _search_previous.Visible = value; }
		}

		[LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UseMatchCase_Description", typeof(LResources)), DefaultValue(true)]
		public virtual bool UseMatchCase
		{
			get { return _match_case.Visible; }
			set { _match_case.Visible = value; }
		}

		[LocalizedCategory("Category_Appearance", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_UseWholeWord_Description", typeof(LResources)), DefaultValue(false)]
		public virtual bool UseWholeWord
		{
			get { return _whole_word.Visible; }
			set { _whole_word.Visible = value; }
		}
		#endregion

		#region Behaviour
		/// <summary>
		/// Plain stored values that keyDown compares with KeyData on each press.
		/// </summary>
		[LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_ShowSearchKeys_Description", typeof(LResources)), DefaultValue(typeof(Keys), "131142")]
		public virtual Keys ShowSearchKeys
		{
			get { return _show_search_keys; }
			set { _show_search_keys = value; }
		}

		[LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_HideSearchKeys_Description", typeof(LResources)), DefaultValue(typeof(Keys), "27")]
		public virtual Keys HideSearchKeys
		{
			get { return _hide_search_keys; }
			set { _hide_search_keys = value; }
		}

		[LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_NextShortcut_Description", typeof(LResources)), DefaultValue(typeof(Keys), "131111")]
		public virtual Keys NextShortcut
		{
			get { return _next_shortcut; }
			set { _next_shortcut = value; }
		}

		[LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_PreviousShortcut_Description", typeof(LResources)), DefaultValue(typeof(Keys), "131109")]
		public virtual Keys PreviousShortcut
		{
			get { return _previous_shortcut; }
			set { _previous_shortcut = value; }
		}

		[LocalizedCategory("Category_Behaviour", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_EnterSearches_Description", typeof(LResources)), DefaultValue(true)]
		public virtual bool EnterSearches
		{
			get { return _enter_searchs; }
			set { _enter_searchs = value; }
		}
		#endregion

		#region Aids
		[LocalizedCategory("UI_SRichTextBox_RichTextBox_Category", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_RichTextBox_Description", typeof(LResources))]
		public virtual RichTextBox RichTextBox
		{
			// The getter exposes the inner editor for formatting; the setter only swaps the
			// reference that Search and the text properties below use.
			get { return _rtb; }
			set { _rtb = value; }
		}

		[LocalizedCategory("UI_SRichTextBox_RichTextBox_Category", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_Text_Description", typeof(LResources))]
		public override string Text { get { return _rtb.Text; } set { _rtb.Text = value; } }

		[LocalizedCategory("UI_SRichTextBox_RichTextBox_Category", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_Rtf_Description", typeof(LResources))]
		public virtual string Rtf { get { return _rtb.Rtf; } set { _rtb.Rtf = value; } }

		[LocalizedCategory("UI_SRichTextBox_RichTextBox_Category", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_SelectedText_Description", typeof(LResources))]
		public virtual string SelectedText { get { return _rtb.SelectedText; } set { _rtb.SelectedText = value; } }

		[LocalizedCategory("UI_SRichTextBox_RichTextBox_Category", typeof(LResources)), LocalizedDescription("UI_SRichTextBox_SelectedRtf_Description", typeof(LResources))]
		public virtual string SelectedRtf { get { return _rtb.SelectedRtf; } set { _rtb.SelectedRtf = value; } }
		#endregion
		#endregion
	}
}
