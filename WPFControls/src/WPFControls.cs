/*
 * Defines several WPF user controls built around radio buttons. Each is a partial class whose
 * named children are created from its markup by InitializeComponent. RadioButtonControl builds its
 * buttons at runtime: AddButton creates each button, tags it with its insertion index and stores
 * it in a panel and a list, and the shared Checked handler copies that index into Active. The
 * other controls expose their markup children through read-only properties. Their Checked handlers
 * give the checked button a marked style from the control's Resources and give every sibling its
 * plain style.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;


namespace WPFControls
{
	/// <summary>
	/// Interaction logic for RadioButtonControl.xaml
	/// </summary>

	public partial class RadioButtonControl : System.Windows.Controls.UserControl
	{

		/// <summary>
		/// Buttons in the order AddButton created them, so a button's list index equals its Tag.
		/// </summary>
		private Collection<System.Windows.Controls.RadioButton> _radioButtonList;
		/// <summary>
		/// Count of buttons added through AddButton, kept in step with the list and used for both
		/// the next Tag and the panel height.
		/// </summary>
		private int _numButtons;
		/// <summary>
		/// Zero-based index of the last checked button, or -1 while none has been checked.
		/// </summary>
		private int _active;

		public RadioButtonControl()
		{
			InitializeComponent();
			this._numButtons = 0;
			// -1 marks "nothing selected" because 0 is a valid button index.
			this._active = -1;
			this._radioButtonList = new System.Collections.ObjectModel.Collection<System.Windows.Controls.RadioButton>();
		}

		//accessors


		public Collection<System.Windows.Controls.RadioButton> RadioButtonList
		{
			// Returns the live collection, not a copy. A button added to it directly gets no
			// Checked handler, Tag or panel entry, and is not counted in NumberOfButtons.
			get
			{
				return this._radioButtonList;
			}
		}

		public int NumberOfButtons
		{
			get
			{
				return this._numButtons;
			}
		}

		public int Active
		{
			get
			{
				return this._active;
			}
			// Only stores the number. It neither checks the matching button nor validates the
			// range, so Active can disagree with the visible selection.
			set
			{
				this._active = value;
			}
		}


		//methods

		public bool IsButtonChecked(int index)
		{//checks if radio-ohne an gewissem index gedrueckt ist. index beginnt bei 0
			// IsChecked is a nullable bool, so .Value throws InvalidOperationException when it is
			// null. An index outside 0..NumberOfButtons-1 throws ArgumentOutOfRangeException from
			// the collection.
			if (this._radioButtonList[index].IsChecked.Value == true)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public void AddButton(String value, int width, int height)
		{
			System.Windows.Controls.RadioButton button = new System.Windows.Controls.RadioButton();
			// Subscribing before the button is shown means that any later check of it updates
			// Active.
			button.Checked += new System.Windows.RoutedEventHandler(this.button_Checked);
			// Every button gets the same group name, so WPF unchecks the others when one is
			// checked and at most one stays selected.
			button.GroupName = "group";
			button.Width = width;
			button.Height = height;
			button.Content = value;
			button.Margin = new System.Windows.Thickness(0, 7, 0, 0);
			// Tag is set before the counter is incremented, so it is zero-based: the first button
			// gets 0 and the third gets 2.
			button.Tag = this._numButtons;
			panel.Children.Add(button);
			this._radioButtonList.Add(button);
			this._numButtons = this._numButtons + 1;
			// Height grows linearly with the count: with three buttons it is 83 * 3 = 249.
			this.panel.Height = 83*this._numButtons;

		}


		private void button_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			System.Windows.Controls.RadioButton currentButton;

			// Scans the list for the sender. If the sender is not in the list, Active keeps its
			// previous value.
			foreach (System.Windows.Controls.RadioButton myBtn in _radioButtonList)
			{



				currentButton = (System.Windows.Controls.RadioButton)sender;





				if (myBtn.Equals(currentButton))
				{

					// Unboxes the int stored by AddButton, so Active becomes that button's index;
					// checking the second button sets Active to 1.
					this._active = (int)(currentButton.Tag);
				}


			}

			return;
		}


	}

	public partial class WipeControl : System.Windows.Controls.UserControl
	{


		public WipeControl()
		{
			InitializeComponent();
		}

		private void wipeRight_Checked(object sender, RoutedEventArgs e)
		{
			// All four styles are reassigned so that only the checked button shows its "Checked"
			// style. A resource key that is missing or not a Style yields null, which resets that
			// button to its default style.
			this._wipeRight.Style = this.Resources["wipeRightChecked"] as Style;
			this._wipeLeft.Style = this.Resources["wipeLeft"] as Style;
			this._wipeBarsRight.Style = this.Resources["wipeBarsRight"] as Style;
			this._wipeBarsLeft.Style = this.Resources["wipeBarsLeft"] as Style;
		}

		/// <summary>
		/// Same pattern as wipeRight_Checked, with only the left button given its "Checked" style.
		/// </summary>
		private void wipeLeft_Checked(object sender, RoutedEventArgs e)
		{
			this._wipeRight.Style = this.Resources["wipeRight"] as Style;
			this._wipeLeft.Style = this.Resources["wipeLeftChecked"] as Style;
			this._wipeBarsRight.Style = this.Resources["wipeBarsRight"] as Style;
			this._wipeBarsLeft.Style = this.Resources["wipeBarsLeft"] as Style;
		}

		/// <summary>
		/// Same pattern again, with only the right bars button given its "Checked" style.
		/// </summary>
		private void wipeBarsRight_Checked(object sender, RoutedEventArgs e)
		{
			this._wipeRight.Style = this.Resources["wipeRight"] as Style;
			this._wipeLeft.Style = this.Resources["wipeLeft"] as Style;
			this._wipeBarsRight.Style = this.Resources["wipeBarsRightChecked"] as Style;
			this._wipeBarsLeft.Style = this.Resources["wipeBarsLeft"] as Style;
		}

		/// <summary>
		/// Same pattern again, with only the left bars button given its "Checked" style.
		/// </summary>
		private void wipeBarsLeft_Checked(object sender, RoutedEventArgs e)
		{
			this._wipeRight.Style = this.Resources["wipeRight"] as Style;
			this._wipeLeft.Style = this.Resources["wipeLeft"] as Style;
			this._wipeBarsRight.Style = this.Resources["wipeBarsRight"] as Style;
			this._wipeBarsLeft.Style = this.Resources["wipeBarsLeftChecked"] as Style;
		}

		public RadioButton WipeRight
		{
			get
			{
				return this._wipeRight;
			}
		}

		public RadioButton WipeLeft
		{
			get
			{
				return this._wipeLeft;
			}
		}

		public RadioButton WipeBarsRight
		{
			get
			{
				return this._wipeBarsRight;
			}
		}

		public RadioButton WipeBarsLeft
		{
			get
			{
				return this._wipeBarsLeft;
			}
		}

	}

	public partial class Matrix2 : System.Windows.Controls.UserControl
	{
		public Matrix2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The four matrix properties expose the markup buttons under their row-and-column names.
		/// </summary>
		public RadioButton matrix11
		{
			get
			{
				return this._matrix11;
			}

		}
		public RadioButton matrix22
		{
			get
			{
				return this._matrix22;
			}

		}
		public RadioButton matrix12
		{
			get
			{
				return this._matrix12;
			}

		}
		public RadioButton matrix21
		{
			get
			{
				return this._matrix21;
			}

		}

		/// <summary>
		/// The tag text boxes are exposed so a caller can read or set their text from outside.
		/// </summary>
		public TextBox Input1Tag
		{
			get
			{
				return this._input1Tag;
			}

		}

		public TextBox Input2Tag
		{
			get
			{
				return this._input2Tag;
			}

		}
		public TextBox Output1Tag
		{
			get
			{
				return this._output1Tag;
			}

		}
		public TextBox Output2Tag
		{
			get
			{
				return this._output2Tag;
			}

		}

		/// <summary>
		/// Pressing Return in an input box moves keyboard focus to the first matrix button, leaving
		/// the text box. Other keys pass through untouched.
		/// </summary>
		private void _inputTag_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				this._matrix11.Focus();
			}
		}


	}

	public partial class FaderQuickTransition : System.Windows.Controls.UserControl
	{
		public FaderQuickTransition()
		{
			InitializeComponent();
		}

		public RadioButton UpCut
		{
			get
			{
				return this._upCut;
			}
		}

		public RadioButton UpFast
		{
			get
			{
				return this._upFast;
			}
		}

		public RadioButton UpSlow
		{
			get
			{
				return this._upSlow;
			}
		}

		public RadioButton DownSlow
		{
			get
			{
				return this._downSlow;
			}
		}

		public RadioButton DownFast
		{
			get
			{
				return this._downFast;
			}
		}

		public RadioButton DownCut
		{
			get
			{
				return this._downCut;
			}
		}


		/// <summary>
		/// Unchecking raises Unchecked rather than Checked, so none of the _Checked handlers below
		/// run. The plain styles therefore have to be restored here explicitly after clearing all
		/// six buttons.
		/// </summary>
		public void UnmarkAll()
		{
			this._upCut.IsChecked = false;
			this._upFast.IsChecked = false;
			this._upSlow.IsChecked = false;
			this._downCut.IsChecked = false;
			this._downFast.IsChecked = false;
			this._downSlow.IsChecked = false;

			this._upCut.Style = this.Resources["upCut"] as Style;
			this._upFast.Style = this.Resources["upFast"] as Style;
			this._upSlow.Style = this.Resources["upSlow"] as Style;
			this._downSlow.Style = this.Resources["downSlow"] as Style;
			this._downFast.Style = this.Resources["downFast"] as Style;
			this._downCut.Style = this.Resources["downCut"] as Style;
		}

		/// <summary>
		/// Each of the six handlers reassigns all six styles, giving only its own button the
		/// "Marked" variant. The result does not depend on which button was marked before.
		/// </summary>
		private void _upCut_Checked(object sender, RoutedEventArgs e)
		{
			this._upCut.Style = this.Resources["upCutMarked"] as Style;
			this._upFast.Style = this.Resources["upFast"] as Style;
			this._upSlow.Style = this.Resources["upSlow"] as Style;
			this._downSlow.Style = this.Resources["downSlow"] as Style;
			this._downFast.Style = this.Resources["downFast"] as Style;
			this._downCut.Style = this.Resources["downCut"] as Style;
		}

		/// <summary>
		/// Marks only the up-fast button; the other five get their plain styles.
		/// </summary>
		private void _upFast_Checked(object sender, RoutedEventArgs e)
		{
			this._upCut.Style = this.Resources["upCut"] as Style;
			this._upFast.Style = this.Resources["upFastMarked"] as Style;
			this._upSlow.Style = this.Resources["upSlow"] as Style;
			this._downSlow.Style = this.Resources["downSlow"] as Style;
			this._downFast.Style = this.Resources["downFast"] as Style;
			this._downCut.Style = this.Resources["downCut"] as Style;
		}

		/// <summary>
		/// Marks only the up-slow button; the other five get their plain styles.
		/// </summary>
		private void _upSlow_Checked(object sender, RoutedEventArgs e)
		{
			this._upCut.Style = this.Resources["upCut"] as Style;
			this._upFast.Style = this.Resources["upFast"] as Style;
			this._upSlow.Style = this.Resources["upSlowMarked"] as Style;
			this._downSlow.Style = this.Resources["downSlow"] as Style;
			this._downFast.Style = this.Resources["downFast"] as Style;
			this._downCut.Style = this.Resources["downCut"] as Style;
		}

		/// <summary>
		/// Marks only the down-slow button; the other five get their plain styles.
		/// </summary>
		private void _downSlow_Checked(object sender, RoutedEventArgs e)
		{
			this._upCut.Style = this.Resources["upCut"] as Style;
			this._upFast.Style = this.Resources["upFast"] as Style;
			this._upSlow.Style = this.Resources["upSlow"] as Style;
			this._downSlow.Style = this.Resources["downSlowMarked"] as Style;
			this._downFast.Style = this.Resources["downFast"] as Style;
			this._downCut.Style = this.Resources["downCut"] as Style;
		}

		/// <summary>
		/// Marks only the down-fast button; the other five get their plain styles.
		/// </summary>
		private void _downFast_Checked(object sender, RoutedEventArgs e)
		{
			this._upCut.Style = this.Resources["upCut"] as Style;
			this._upFast.Style = this.Resources["upFast"] as Style;
			this._upSlow.Style = this.Resources["upSlow"] as Style;
			this._downSlow.Style = this.Resources["downSlow"] as Style;
			this._downFast.Style = this.Resources["downFastMarked"] as Style;
			this._downCut.Style = this.Resources["downCut"] as Style;
		}

		/// <summary>
		/// Marks only the down-cut button; the other five get their plain styles.
		/// </summary>
		private void _downCut_Checked(object sender, RoutedEventArgs e)
		{
			this._upCut.Style = this.Resources["upCut"] as Style;
			this._upFast.Style = this.Resources["upFast"] as Style;
			this._upSlow.Style = this.Resources["upSlow"] as Style;
			this._downSlow.Style = this.Resources["downSlow"] as Style;
			this._downFast.Style = this.Resources["downFast"] as Style;
			this._downCut.Style = this.Resources["downCutMarked"] as Style;
		}


	}

	/// <summary>
	/// Interaction logic for Mutesolocontrol.xaml
	/// </summary> 

	public partial class MuteSoloControl : UserControl
	{
		public MuteSoloControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Solo is a radio button and Mute is a check box, so Mute toggles on its own while Solo
		/// follows radio-group rules.
		/// </summary>
		public RadioButton Solo
		{
			get
			{
				return this._solo;
			}
		}
		public CheckBox Mute
		{
			get
			{
				return this._mute;
			}
		}


	}






	/// <summary>
	/// Interaction logic for ResolutionButtons.xaml
	/// </summary>
	public partial class ResolutionButtons : UserControl
	{
		public ResolutionButtons()
		{
			InitializeComponent();
		}
		/// <summary>
		/// These properties expose the markup fields under names without underscores; the fields
		/// themselves keep their markup names.
		/// </summary>
		public RadioButton SDPAL
		{
			get
			{
				return this.SD_PAL;
			}
		}

		public RadioButton HD720p
		{
			get
			{
				return this.HD_720p;
			}
		}

		public RadioButton HD1080i
		{
			get
			{
				return this.HD_1080i;
			}
		}

	}

	/// <summary>
	/// Interaction logic for TransitionButtons.xaml
	/// </summary>
	public partial class TransitionButtons : UserControl
	{

		public TransitionButtons()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both transition buttons are exposed so callers can read IsChecked or attach handlers
		/// from outside.
		/// </summary>
		public RadioButton Button1
		{
			get
			{
				return this._button1;
			}
		}

		public RadioButton Button2
		{
			get
			{
				return this._button2;
			}
		}



	}
}
