/*
 * A setup dialog for a filter wheel with up to 11 slots. Each slot row has a name box and a
 * numeric focus offset box. The public properties read and write those controls directly, so the
 * only value held apart from the controls is the chosen port. The port list starts with the
 * designer's "_USB_" entry, followed by the serial ports found when the form is built. The wheel
 * size radio buttons, their CheckedChanged handlers and the wheelSize setter together decide which
 * rows are editable. The OK, Cancel and Reset buttons carry DialogResult OK, Cancel and Retry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO.Ports;

namespace ASCOM.SelvaDex
{
	/// <summary>
	/// Marked not COM-visible, so COM clients of the assembly do not see this form type.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
public class SetupDialogForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer component container, released in Dispose(bool) when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdRetry;
		private System.Windows.Forms.PictureBox picASCOM;
		/// <summary>
		/// textBoxSlotN holds the name for filter N+1 and shares its row with textBoxFocusN.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxSlot0;
		private System.Windows.Forms.TextBox textBoxSlot1;
		private System.Windows.Forms.TextBox textBoxSlot2;
		private System.Windows.Forms.TextBox textBoxSlot3;
		private System.Windows.Forms.TextBox textBoxSlot4;
		private System.Windows.Forms.TextBox textBoxSlot5;
		private System.Windows.Forms.TextBox textBoxSlot6;
		private System.Windows.Forms.GroupBox groupBoxFilterSetup;
		private System.Windows.Forms.Label labelFocusOffset;
		private System.Windows.Forms.Label labelFilterName;
		private System.Windows.Forms.Label labelSlot6;
		private System.Windows.Forms.Label labelSlot5;
		private System.Windows.Forms.Label labelSlot4;
		private System.Windows.Forms.Label labelSlot3;
		private System.Windows.Forms.Label labelSlot2;
		private System.Windows.Forms.Label labelSlot1;
        private System.Windows.Forms.Label labelSlot0;	
		/// <summary>
		/// Port names from SerialPort.GetPortNames, in the same order as the ListPort entries from
		/// index 1 on; the PortNumber setter depends on that order.
		/// </summary>
		private string[] comPorts;
		/// <summary>
		/// Text of the selected ListPort item, kept current by ListPort_SelectedIndexChanged and by
		/// the PortNumber setter.
		/// </summary>
		string port;
		/// <summary>
		/// The last value given to PortNumber, stored even when no listed port matched it.
		/// </summary>
		string lastPort;
		/// <summary>
		/// ListPort index picked by the PortNumber setter, where 0 is the "_USB_" entry.
		/// </summary>
		int portIndex;
		private System.Windows.Forms.GroupBox groupBoxFwdRev;
		private System.Windows.Forms.CheckBox TwoWay;
        private System.Windows.Forms.GroupBox PortBox;
        private System.Windows.Forms.ListBox ListPort;
		private System.Windows.Forms.RadioButton radioButtonSize5;
		private System.Windows.Forms.RadioButton radioButtonSize7;
		private System.Windows.Forms.GroupBox groupBoxSize;
		private System.Windows.Forms.Label VersionLabel;
		/// <summary>
		/// The designer gives every focus box the Format pattern of an optional minus sign followed
		/// by digits, so the text can still be empty or a lone "-".
		/// </summary>
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus0;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus6;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus5;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus4;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus3;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus2;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus1;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus10;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus9;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus8;
		private ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox textBoxFocus7;
		private System.Windows.Forms.Label labelSlot10;
		private System.Windows.Forms.Label labelSlot9;
		private System.Windows.Forms.Label labelSlot8;
		private System.Windows.Forms.Label labelSlot7;
		private System.Windows.Forms.TextBox textBoxSlot10;
		private System.Windows.Forms.TextBox textBoxSlot7;
		private System.Windows.Forms.TextBox textBoxSlot8;
		private System.Windows.Forms.TextBox textBoxSlot9;
		private System.Windows.Forms.RadioButton radioButtonSize11;
		private System.Windows.Forms.RadioButton radioButtonSize9;

        #region Properties

        public SetupDialogForm()
		{
			// Must run first so that ListPort exists and already holds "_USB_" at index 0.
			InitializeComponent();

			// Ports are appended after "_USB_"; for example, ports COM1 and COM3 give the entries
			// _USB_, COM1, COM3 at indexes 0, 1, 2.
			comPorts = SerialPort.GetPortNames();
			foreach (string cp in comPorts) {
				ListPort.Items.Add (cp);
			}

			// The version is read from the assembly file that contains this form, replacing the
			// designer's fixed label text.
			string assemblyFile = System.Reflection.Assembly.GetAssembly (GetType ()).Location;
			System.Reflection.AssemblyName an = System.Reflection.AssemblyName.GetAssemblyName (assemblyFile);
			VersionLabel.Text = "Driver Version - " + an.Version.ToString ();

            
        }

		/// <summary>
		/// Each filterN property maps to textBoxSlot(N-1) and passes the text through as typed,
		/// with no trimming or checking.
		/// </summary>
		public string filter1
		{
			get	{ return textBoxSlot0.Text; }
			set { textBoxSlot0.Text = value; } 
		}

		public string filter2
		{
			get { return textBoxSlot1.Text; }		
			set { textBoxSlot1.Text = value; } 
		}

		public string filter3
		{
			get { return textBoxSlot2.Text; }
			set { textBoxSlot2.Text = value; }
		}

		public string filter4{
			get { return textBoxSlot3.Text; }
			set { textBoxSlot3.Text = value; }
		}

		public string filter5{
			get { return textBoxSlot4.Text; }
			set { textBoxSlot4.Text = value; }
		}

		public string filter6{
			get { return textBoxSlot5.Text; }
			set { textBoxSlot5.Text = value; }
		}

		public string filter7{
			get { return textBoxSlot6.Text; }
			set { textBoxSlot6.Text = value; }
		}

		public string filter8{
			get { return textBoxSlot7.Text; }
			set { textBoxSlot7.Text = value; }
		}

		public string filter9{
			get { return textBoxSlot8.Text; }
			set { textBoxSlot8.Text = value; }
		}

		public string filter10{
			get { return textBoxSlot9.Text; }
			set { textBoxSlot9.Text = value; }
		}

		public string filter11{
			get { return textBoxSlot10.Text; }
			set { textBoxSlot10.Text = value; }
		}

		public int offsetForFocus1{
			// Text that is not a whole number, such as an empty box, a lone "-" or a value
			// outside the int range, reads as 0.
			get{int offset; int.TryParse(textBoxFocus0.Text, out offset); return offset;}
			// Writes plain decimal text, so -25 shows as "-25".
			set {	textBoxFocus0.Text = Convert.ToString(value);}
		}
		/// <summary>
		/// Each offsetForFocusN maps to textBoxFocus(N-1) and parses it the same way as
		/// offsetForFocus1.
		/// </summary>
		public int offsetForFocus2{
			get{int offset; int.TryParse(textBoxFocus1.Text, out offset); return offset;}
			set {textBoxFocus1.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus3{
			get{int offset; int.TryParse(textBoxFocus2.Text, out offset); return offset;}
			set {textBoxFocus2.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus4{
			get{int offset; int.TryParse(textBoxFocus3.Text, out offset); return offset;}
			set {textBoxFocus3.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus5{
			get{int offset; int.TryParse(textBoxFocus4.Text, out offset); return offset;}
			set {textBoxFocus4.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus6{
			get{int offset; int.TryParse(textBoxFocus5.Text, out offset); return offset;}
			set {textBoxFocus5.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus7{
			get{int offset; int.TryParse(textBoxFocus6.Text, out offset); return offset;}
			set {textBoxFocus6.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus8{
			get{int offset; int.TryParse(textBoxFocus7.Text, out offset); return offset;}
			set {textBoxFocus7.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus9{
			get{int offset; int.TryParse(textBoxFocus8.Text, out offset); return offset;}
			set {textBoxFocus8.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus10{
			get{int offset; int.TryParse(textBoxFocus9.Text, out offset); return offset;}
			set {textBoxFocus9.Text =  Convert.ToString(value);}
		}
		public int offsetForFocus11{
			get{int offset; int.TryParse(textBoxFocus10.Text, out offset); return offset;}
			set {textBoxFocus10.Text =  Convert.ToString(value);}
		}
		/// <summary>
		/// Exchanges the port as a name rather than a list index; "_USB_" and unknown names both
		/// end up selecting the USB entry.
		/// </summary>
		public string PortNumber
		{
			get 
			{ 
				return port; 
			}
			set
			{ 
				// Starts at index 0, the "_USB_" entry, which is kept when the value is "_USB_" or
				// matches no listed port.
				portIndex = 0;
				lastPort = value;

				// USB devices have no COM port
				if (lastPort !="_USB_") 
				{
					// Counting starts at 1 because "_USB_" holds index 0. For example, with
					// comPorts {COM1, COM3} the value "COM3" gives portIndex 2. The match is exact
					// and case-sensitive, so "com3" falls back to USB.
					int n = 1;
					foreach (string cp in comPorts) {
						if (lastPort == cp) {
							portIndex = n;
							break;
						}
						n++;
					}
				}

				// If the selection changes, ListPort_SelectedIndexChanged also sets port; the next
				// line sets it in any case from the same item.
				ListPort.SetSelected (portIndex, true);
				port = ListPort.SelectedItem.ToString ();
			}
		}



		public bool twoWayMotion
		{
			// True when the "2 way" box is checked.
			get { 
			     if( TwoWay.Checked ) return true;
			     return false;
			}

			set{
				// Writes straight to the check box, which the designer sets to checked.
				TwoWay.Checked = value;
			}
		}

		/// <summary>
		/// If no size button is checked, the getter reports 5.
		/// </summary>
		public int wheelSize {
			get {
				if (radioButtonSize5.Checked)
					return 5;
				if (radioButtonSize7.Checked)
					return 7;
				if (radioButtonSize9.Checked)
					return 9;
				if (radioButtonSize11.Checked)
					return 11;
				return 5;
			}
			// Checking a size button unchecks the others in groupBoxSize, and their CheckedChanged
			// handlers then set which rows are enabled.
			set {
				switch (value) {
				// Case 11 depends on radioButtonSize11_CheckedChanged to enable the rows. The
				// other cases also disable rows themselves, which matters when the button is
				// already checked and no event fires. This can happen with size 7, which the
				// designer checks before its handler is attached.
				case 11:
					radioButtonSize11.Checked = true;
					return;
				case 5:
					radioButtonSize5.Checked = true;
					textBoxSlot10.Enabled = false;
					textBoxFocus10.Enabled = false;
					textBoxSlot9.Enabled = false;
					textBoxFocus9.Enabled = false;
					textBoxSlot8.Enabled = false;
					textBoxFocus8.Enabled = false;
					textBoxSlot7.Enabled = false;
					textBoxFocus7.Enabled = false;
					textBoxSlot6.Enabled = false;
					textBoxFocus6.Enabled = false;
					textBoxSlot5.Enabled = false;
					textBoxFocus5.Enabled = false;
					return;
				case 7:
					radioButtonSize7.Checked = true;
					textBoxSlot10.Enabled = false;
					textBoxFocus10.Enabled = false;
					textBoxSlot9.Enabled = false;
					textBoxFocus9.Enabled = false;
					textBoxSlot8.Enabled = false;
					textBoxFocus8.Enabled = false;
					textBoxSlot7.Enabled = false;
					textBoxFocus7.Enabled = false;
					return;
				case 9:
					radioButtonSize9.Checked = true;
					textBoxSlot10.Enabled = false;
					textBoxFocus10.Enabled = false;
					textBoxSlot9.Enabled = false;
					textBoxFocus9.Enabled = false;
					return;
				// Any other value changes nothing, so wheelSize keeps reporting the button that is
				// already checked.
				default:
					break;
				}

			}
		}


		#endregion


		#region Events

		public void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
			// The form closes with cmdOK's DialogResult, OK.
			this.Close();
		}

		private void cmdCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Disposes the form rather than only closing it; the button's DialogResult is Cancel.
			this.Dispose();
		}

		private void cmdRetry_Click(System.Object sender, System.EventArgs e)
		{
			// The Reset button closes the form with DialogResult Retry and leaves it to the caller
			// to act on that result.
			Close();
		}

		/// <summary>
		/// Wired to both Click and DoubleClick of picASCOM, and opens the site through the shell's
		/// default handler.
		/// </summary>
		private void BrowseToAscom(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://ascom-standards.org/");
			}
			catch (System.ComponentModel.Win32Exception noBrowser)
			{
				// A Win32Exception is reported only for this one error code; any other code is
				// ignored without a message.
				if (noBrowser.ErrorCode == -2147467259)
					MessageBox.Show(noBrowser.Message);
			}
			catch (System.Exception other)
			{
				MessageBox.Show(other.Message);
			}
		}

		/// <summary>
		/// Same pattern as BrowseToAscom, but opens the vendor's page.
		/// </summary>
		private void picSX_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://www.wheel-vendor.example/");
			}
			catch (System.ComponentModel.Win32Exception noBrowser)
			{
				if (noBrowser.ErrorCode == -2147467259)
					MessageBox.Show(noBrowser.Message);
			}
			catch (System.Exception other)
			{
				MessageBox.Show(other.Message);
			}
		}

		/// <summary>
		/// None of the size handlers check the sender's Checked state, so each also runs when its
		/// button is unchecked. Only rows 5 to 10 are toggled, so rows 0 to 4 always stay editable.
		/// At size 5, rows 5 to 10 are disabled.
		/// </summary>
		private void radioButtonSize5_CheckedChanged(object sender, EventArgs e) {
			textBoxSlot10.Enabled = false;
			textBoxFocus10.Enabled = false;
			textBoxSlot9.Enabled = false;
			textBoxFocus9.Enabled = false;
			textBoxSlot8.Enabled = false;
			textBoxFocus8.Enabled = false;
			textBoxSlot7.Enabled = false;
			textBoxFocus7.Enabled = false;
			textBoxSlot6.Enabled = false;
			textBoxFocus6.Enabled = false;
			textBoxSlot5.Enabled = false;
			textBoxFocus5.Enabled = false;
		}

		/// <summary>
		/// Size 7 enables rows 5 and 6 and disables rows 7 to 10.
		/// </summary>
		private void radioButtonSize7_CheckedChanged(object sender, EventArgs e) {
			textBoxSlot10.Enabled = false;
			textBoxFocus10.Enabled = false;
			textBoxSlot9.Enabled = false;
			textBoxFocus9.Enabled = false;
			textBoxSlot8.Enabled = false;
			textBoxFocus8.Enabled = false;
			textBoxSlot7.Enabled = false;
			textBoxFocus7.Enabled = false;
			textBoxSlot6.Enabled = true;
			textBoxFocus6.Enabled = true;
			textBoxSlot5.Enabled = true;
			textBoxFocus5.Enabled = true;
		}

		/// <summary>
		/// Size 9 enables rows 5 to 8 and disables rows 9 and 10.
		/// </summary>
		private void radioButtonSize9_CheckedChanged(object sender, EventArgs e) {
			textBoxSlot10.Enabled = false;
			textBoxFocus10.Enabled = false;
			textBoxSlot9.Enabled = false;
			textBoxFocus9.Enabled = false;
			textBoxSlot8.Enabled = true;
			textBoxFocus8.Enabled = true;
			textBoxSlot7.Enabled = true;
			textBoxFocus7.Enabled = true;
			textBoxSlot6.Enabled = true;
			textBoxFocus6.Enabled = true;
			textBoxSlot5.Enabled = true;
			textBoxFocus5.Enabled = true;
		}

		/// <summary>
		/// Size 11 enables all the toggled rows, 5 to 10.
		/// </summary>
		private void radioButtonSize11_CheckedChanged(object sender, EventArgs e) {
			textBoxSlot10.Enabled = true;
			textBoxFocus10.Enabled = true;
			textBoxSlot9.Enabled = true;
			textBoxFocus9.Enabled = true;
			textBoxSlot8.Enabled = true;
			textBoxFocus8.Enabled = true;
			textBoxSlot7.Enabled = true;
			textBoxFocus7.Enabled = true;
			textBoxSlot6.Enabled = true;
			textBoxFocus6.Enabled = true;
			textBoxSlot5.Enabled = true;
			textBoxFocus5.Enabled = true;
		}

        private void ListPort_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedItem is either the "_USB_" string from the designer or a port name added in
            // the constructor.
            port = ListPort.SelectedItem.ToString();
        }

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal and not when called with
			// disposing false.
			if (disposing) {
				if (components != null)
					components.Dispose();
			}


			// The base Form releases its own window and child controls.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdRetry = new System.Windows.Forms.Button();
			this.textBoxSlot0 = new System.Windows.Forms.TextBox();
			this.textBoxSlot1 = new System.Windows.Forms.TextBox();
			this.textBoxSlot2 = new System.Windows.Forms.TextBox();
			this.textBoxSlot3 = new System.Windows.Forms.TextBox();
			this.textBoxSlot4 = new System.Windows.Forms.TextBox();
			this.textBoxSlot5 = new System.Windows.Forms.TextBox();
			this.textBoxSlot6 = new System.Windows.Forms.TextBox();
			this.groupBoxFilterSetup = new System.Windows.Forms.GroupBox();
			this.labelSlot10 = new System.Windows.Forms.Label();
			this.labelSlot9 = new System.Windows.Forms.Label();
			this.labelSlot8 = new System.Windows.Forms.Label();
			this.labelSlot7 = new System.Windows.Forms.Label();
			this.textBoxSlot10 = new System.Windows.Forms.TextBox();
			this.textBoxSlot7 = new System.Windows.Forms.TextBox();
			this.textBoxSlot8 = new System.Windows.Forms.TextBox();
			this.textBoxSlot9 = new System.Windows.Forms.TextBox();
			this.labelFocusOffset = new System.Windows.Forms.Label();
			this.labelFilterName = new System.Windows.Forms.Label();
			this.labelSlot6 = new System.Windows.Forms.Label();
			this.labelSlot5 = new System.Windows.Forms.Label();
			this.labelSlot4 = new System.Windows.Forms.Label();
			this.labelSlot3 = new System.Windows.Forms.Label();
			this.labelSlot2 = new System.Windows.Forms.Label();
			this.labelSlot1 = new System.Windows.Forms.Label();
			this.labelSlot0 = new System.Windows.Forms.Label();
			this.groupBoxFwdRev = new System.Windows.Forms.GroupBox();
			this.TwoWay = new System.Windows.Forms.CheckBox();
			this.PortBox = new System.Windows.Forms.GroupBox();
			this.ListPort = new System.Windows.Forms.ListBox();
			this.radioButtonSize5 = new System.Windows.Forms.RadioButton();
			this.radioButtonSize7 = new System.Windows.Forms.RadioButton();
			this.groupBoxSize = new System.Windows.Forms.GroupBox();
			this.radioButtonSize11 = new System.Windows.Forms.RadioButton();
			this.radioButtonSize9 = new System.Windows.Forms.RadioButton();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.picASCOM = new System.Windows.Forms.PictureBox();
			this.textBoxFocus10 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus9 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus8 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus7 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus6 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus5 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus4 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus3 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus2 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus1 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.textBoxFocus0 = new ASCOM.SelvaDex.NumericTextBoxControl.NumericTextBox();
			this.groupBoxFilterSetup.SuspendLayout();
			this.groupBoxFwdRev.SuspendLayout();
			this.PortBox.SuspendLayout();
			this.groupBoxSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picASCOM)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(377, 269);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(59, 25);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(377, 225);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(59, 25);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdRetry
			// 
			this.cmdRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.cmdRetry.Location = new System.Drawing.Point(377, 181);
			this.cmdRetry.Name = "cmdRetry";
			this.cmdRetry.Size = new System.Drawing.Size(59, 25);
			this.cmdRetry.TabIndex = 28;
			this.cmdRetry.Text = "Reset";
			this.cmdRetry.UseVisualStyleBackColor = true;
			this.cmdRetry.Click += new System.EventHandler(this.cmdRetry_Click);
			// 
			// textBoxSlot0
			// 
			this.textBoxSlot0.Location = new System.Drawing.Point(90, 50);
			this.textBoxSlot0.Name = "textBoxSlot0";
			this.textBoxSlot0.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot0.TabIndex = 3;
			this.textBoxSlot0.Text = "Filter 1";
			this.textBoxSlot0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot1
			// 
			this.textBoxSlot1.Location = new System.Drawing.Point(90, 85);
			this.textBoxSlot1.Name = "textBoxSlot1";
			this.textBoxSlot1.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot1.TabIndex = 5;
			this.textBoxSlot1.Text = "Filter 2";
			this.textBoxSlot1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot2
			// 
			this.textBoxSlot2.Location = new System.Drawing.Point(90, 120);
			this.textBoxSlot2.Name = "textBoxSlot2";
			this.textBoxSlot2.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot2.TabIndex = 7;
			this.textBoxSlot2.Text = "Filter 3";
			this.textBoxSlot2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot3
			// 
			this.textBoxSlot3.AcceptsReturn = true;
			this.textBoxSlot3.Location = new System.Drawing.Point(90, 155);
			this.textBoxSlot3.Name = "textBoxSlot3";
			this.textBoxSlot3.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot3.TabIndex = 9;
			this.textBoxSlot3.Text = "Filter 4";
			this.textBoxSlot3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot4
			// 
			this.textBoxSlot4.AcceptsReturn = true;
			this.textBoxSlot4.Location = new System.Drawing.Point(90, 190);
			this.textBoxSlot4.Name = "textBoxSlot4";
			this.textBoxSlot4.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot4.TabIndex = 11;
			this.textBoxSlot4.Text = "Filter 5";
			this.textBoxSlot4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot5
			// 
			this.textBoxSlot5.Location = new System.Drawing.Point(90, 225);
			this.textBoxSlot5.Name = "textBoxSlot5";
			this.textBoxSlot5.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot5.TabIndex = 13;
			this.textBoxSlot5.Text = "Filter 6";
			this.textBoxSlot5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot6
			// 
			this.textBoxSlot6.Location = new System.Drawing.Point(90, 260);
			this.textBoxSlot6.Name = "textBoxSlot6";
			this.textBoxSlot6.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot6.TabIndex = 15;
			this.textBoxSlot6.Text = "Filter 7";
			this.textBoxSlot6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBoxFilterSetup
			// 
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus10);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus9);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus8);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus7);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot10);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot9);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot8);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot7);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot10);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot7);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot8);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot9);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus6);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus5);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus4);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus3);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus2);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus1);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxFocus0);
			this.groupBoxFilterSetup.Controls.Add(this.labelFocusOffset);
			this.groupBoxFilterSetup.Controls.Add(this.labelFilterName);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot6);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot5);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot4);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot3);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot2);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot1);
			this.groupBoxFilterSetup.Controls.Add(this.labelSlot0);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot0);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot6);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot1);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot2);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot3);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot4);
			this.groupBoxFilterSetup.Controls.Add(this.textBoxSlot5);
			this.groupBoxFilterSetup.Location = new System.Drawing.Point(25, 12);
			this.groupBoxFilterSetup.Name = "groupBoxFilterSetup";
			this.groupBoxFilterSetup.Size = new System.Drawing.Size(335, 437);
			this.groupBoxFilterSetup.TabIndex = 20;
			this.groupBoxFilterSetup.TabStop = false;
			this.groupBoxFilterSetup.Text = "Filter Setup";
			// 
			// labelSlot10
			// 
			this.labelSlot10.AutoSize = true;
			this.labelSlot10.Location = new System.Drawing.Point(32, 399);
			this.labelSlot10.Name = "labelSlot10";
			this.labelSlot10.Size = new System.Drawing.Size(44, 13);
			this.labelSlot10.TabIndex = 45;
			this.labelSlot10.Text = "Filter 11";
			// 
			// labelSlot9
			// 
			this.labelSlot9.AutoSize = true;
			this.labelSlot9.Location = new System.Drawing.Point(32, 364);
			this.labelSlot9.Name = "labelSlot9";
			this.labelSlot9.Size = new System.Drawing.Size(44, 13);
			this.labelSlot9.TabIndex = 44;
			this.labelSlot9.Text = "Filter 10";
			// 
			// labelSlot8
			// 
			this.labelSlot8.AutoSize = true;
			this.labelSlot8.Location = new System.Drawing.Point(32, 329);
			this.labelSlot8.Name = "labelSlot8";
			this.labelSlot8.Size = new System.Drawing.Size(38, 13);
			this.labelSlot8.TabIndex = 43;
			this.labelSlot8.Text = "Filter 9";
			// 
			// labelSlot7
			// 
			this.labelSlot7.AutoSize = true;
			this.labelSlot7.Location = new System.Drawing.Point(32, 294);
			this.labelSlot7.Name = "labelSlot7";
			this.labelSlot7.Size = new System.Drawing.Size(38, 13);
			this.labelSlot7.TabIndex = 42;
			this.labelSlot7.Text = "Filter 8";
			// 
			// textBoxSlot10
			// 
			this.textBoxSlot10.Location = new System.Drawing.Point(90, 399);
			this.textBoxSlot10.Name = "textBoxSlot10";
			this.textBoxSlot10.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot10.TabIndex = 41;
			this.textBoxSlot10.Text = "Filter 11";
			this.textBoxSlot10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot7
			// 
			this.textBoxSlot7.AcceptsReturn = true;
			this.textBoxSlot7.Location = new System.Drawing.Point(90, 294);
			this.textBoxSlot7.Name = "textBoxSlot7";
			this.textBoxSlot7.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot7.TabIndex = 38;
			this.textBoxSlot7.Text = "Filter 8";
			this.textBoxSlot7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot8
			// 
			this.textBoxSlot8.AcceptsReturn = true;
			this.textBoxSlot8.Location = new System.Drawing.Point(90, 329);
			this.textBoxSlot8.Name = "textBoxSlot8";
			this.textBoxSlot8.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot8.TabIndex = 39;
			this.textBoxSlot8.Text = "Filter 9";
			this.textBoxSlot8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxSlot9
			// 
			this.textBoxSlot9.Location = new System.Drawing.Point(90, 364);
			this.textBoxSlot9.Name = "textBoxSlot9";
			this.textBoxSlot9.Size = new System.Drawing.Size(100, 20);
			this.textBoxSlot9.TabIndex = 40;
			this.textBoxSlot9.Text = "Filter 10";
			this.textBoxSlot9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelFocusOffset
			// 
			this.labelFocusOffset.AutoSize = true;
			this.labelFocusOffset.Location = new System.Drawing.Point(217, 26);
			this.labelFocusOffset.Name = "labelFocusOffset";
			this.labelFocusOffset.Size = new System.Drawing.Size(67, 13);
			this.labelFocusOffset.TabIndex = 29;
			this.labelFocusOffset.Text = "Focus Offset";
			// 
			// labelFilterName
			// 
			this.labelFilterName.AutoSize = true;
			this.labelFilterName.Location = new System.Drawing.Point(103, 26);
			this.labelFilterName.Name = "labelFilterName";
			this.labelFilterName.Size = new System.Drawing.Size(60, 13);
			this.labelFilterName.TabIndex = 28;
			this.labelFilterName.Text = "Filter Name";
			// 
			// labelSlot6
			// 
			this.labelSlot6.AutoSize = true;
			this.labelSlot6.Location = new System.Drawing.Point(32, 260);
			this.labelSlot6.Name = "labelSlot6";
			this.labelSlot6.Size = new System.Drawing.Size(38, 13);
			this.labelSlot6.TabIndex = 26;
			this.labelSlot6.Text = "Filter 7";
			// 
			// labelSlot5
			// 
			this.labelSlot5.AutoSize = true;
			this.labelSlot5.Location = new System.Drawing.Point(32, 225);
			this.labelSlot5.Name = "labelSlot5";
			this.labelSlot5.Size = new System.Drawing.Size(38, 13);
			this.labelSlot5.TabIndex = 25;
			this.labelSlot5.Text = "Filter 6";
			// 
			// labelSlot4
			// 
			this.labelSlot4.AutoSize = true;
			this.labelSlot4.Location = new System.Drawing.Point(32, 190);
			this.labelSlot4.Name = "labelSlot4";
			this.labelSlot4.Size = new System.Drawing.Size(38, 13);
			this.labelSlot4.TabIndex = 24;
			this.labelSlot4.Text = "Filter 5";
			// 
			// labelSlot3
			// 
			this.labelSlot3.AutoSize = true;
			this.labelSlot3.Location = new System.Drawing.Point(32, 155);
			this.labelSlot3.Name = "labelSlot3";
			this.labelSlot3.Size = new System.Drawing.Size(38, 13);
			this.labelSlot3.TabIndex = 23;
			this.labelSlot3.Text = "Filter 4";
			// 
			// labelSlot2
			// 
			this.labelSlot2.AutoSize = true;
			this.labelSlot2.Location = new System.Drawing.Point(32, 120);
			this.labelSlot2.Name = "labelSlot2";
			this.labelSlot2.Size = new System.Drawing.Size(38, 13);
			this.labelSlot2.TabIndex = 22;
			this.labelSlot2.Text = "Filter 3";
			// 
			// labelSlot1
			// 
			this.labelSlot1.AutoSize = true;
			this.labelSlot1.Location = new System.Drawing.Point(32, 85);
			this.labelSlot1.Name = "labelSlot1";
			this.labelSlot1.Size = new System.Drawing.Size(38, 13);
			this.labelSlot1.TabIndex = 21;
			this.labelSlot1.Text = "Filter 2";
			// 
			// labelSlot0
			// 
			this.labelSlot0.AutoSize = true;
			this.labelSlot0.Location = new System.Drawing.Point(32, 50);
			this.labelSlot0.Name = "labelSlot0";
			this.labelSlot0.Size = new System.Drawing.Size(38, 13);
			this.labelSlot0.TabIndex = 20;
			this.labelSlot0.Text = "Filter 1";
			// 
			// groupBoxFwdRev
			// 
			this.groupBoxFwdRev.Controls.Add(this.TwoWay);
			this.groupBoxFwdRev.Location = new System.Drawing.Point(25, 455);
			this.groupBoxFwdRev.Name = "groupBoxFwdRev";
			this.groupBoxFwdRev.Size = new System.Drawing.Size(82, 69);
			this.groupBoxFwdRev.TabIndex = 21;
			this.groupBoxFwdRev.TabStop = false;
			this.groupBoxFwdRev.Text = "Direction";
			// 
			// TwoWay
			// 
			this.TwoWay.AutoSize = true;
			this.TwoWay.Checked = true;
			this.TwoWay.CheckState = System.Windows.Forms.CheckState.Checked;
			this.TwoWay.Location = new System.Drawing.Point(16, 29);
			this.TwoWay.Name = "TwoWay";
			this.TwoWay.Size = new System.Drawing.Size(54, 17);
			this.TwoWay.TabIndex = 19;
			this.TwoWay.Text = "2 way";
			this.TwoWay.UseVisualStyleBackColor = true;
			// 
			// PortBox
			// 
			this.PortBox.Controls.Add(this.ListPort);
			this.PortBox.Location = new System.Drawing.Point(323, 455);
			this.PortBox.Name = "PortBox";
			this.PortBox.Size = new System.Drawing.Size(121, 69);
			this.PortBox.TabIndex = 23;
			this.PortBox.TabStop = false;
			this.PortBox.Text = "Port";
			// 
			// ListPort
			// 
			this.ListPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ListPort.FormattingEnabled = true;
			this.ListPort.ItemHeight = 16;
			this.ListPort.Items.AddRange(new object[] {
            "_USB_"});
			this.ListPort.Location = new System.Drawing.Point(26, 26);
			this.ListPort.Name = "ListPort";
			this.ListPort.Size = new System.Drawing.Size(76, 20);
			this.ListPort.TabIndex = 2;
			this.ListPort.SelectedIndexChanged += new System.EventHandler(this.ListPort_SelectedIndexChanged);
			// 
			// radioButtonSize5
			// 
			this.radioButtonSize5.AutoSize = true;
			this.radioButtonSize5.Location = new System.Drawing.Point(19, 29);
			this.radioButtonSize5.Name = "radioButtonSize5";
			this.radioButtonSize5.Size = new System.Drawing.Size(31, 17);
			this.radioButtonSize5.TabIndex = 24;
			this.radioButtonSize5.Text = "5";
			this.radioButtonSize5.UseVisualStyleBackColor = true;
			this.radioButtonSize5.CheckedChanged += new System.EventHandler(this.radioButtonSize5_CheckedChanged);
			// 
			// radioButtonSize7
			// 
			this.radioButtonSize7.AutoSize = true;
			this.radioButtonSize7.Checked = true;
			this.radioButtonSize7.Location = new System.Drawing.Point(66, 28);
			this.radioButtonSize7.Name = "radioButtonSize7";
			this.radioButtonSize7.Size = new System.Drawing.Size(31, 17);
			this.radioButtonSize7.TabIndex = 25;
			this.radioButtonSize7.TabStop = true;
			this.radioButtonSize7.Text = "7";
			this.radioButtonSize7.UseVisualStyleBackColor = true;
			this.radioButtonSize7.CheckedChanged += new System.EventHandler(this.radioButtonSize7_CheckedChanged);
			// 
			// groupBoxSize
			// 
			this.groupBoxSize.Controls.Add(this.radioButtonSize11);
			this.groupBoxSize.Controls.Add(this.radioButtonSize9);
			this.groupBoxSize.Controls.Add(this.radioButtonSize5);
			this.groupBoxSize.Controls.Add(this.radioButtonSize7);
			this.groupBoxSize.Location = new System.Drawing.Point(113, 455);
			this.groupBoxSize.Name = "groupBoxSize";
			this.groupBoxSize.Size = new System.Drawing.Size(204, 69);
			this.groupBoxSize.TabIndex = 26;
			this.groupBoxSize.TabStop = false;
			this.groupBoxSize.Text = "Number of Filters";
			// 
			// radioButtonSize11
			// 
			this.radioButtonSize11.AutoSize = true;
			this.radioButtonSize11.Location = new System.Drawing.Point(156, 28);
			this.radioButtonSize11.Name = "radioButtonSize11";
			this.radioButtonSize11.Size = new System.Drawing.Size(37, 17);
			this.radioButtonSize11.TabIndex = 27;
			this.radioButtonSize11.Text = "11";
			this.radioButtonSize11.UseVisualStyleBackColor = true;
			this.radioButtonSize11.CheckedChanged += new System.EventHandler(this.radioButtonSize11_CheckedChanged);
			// 
			// radioButtonSize9
			// 
			this.radioButtonSize9.AutoSize = true;
			this.radioButtonSize9.Location = new System.Drawing.Point(110, 28);
			this.radioButtonSize9.Name = "radioButtonSize9";
			this.radioButtonSize9.Size = new System.Drawing.Size(31, 17);
			this.radioButtonSize9.TabIndex = 26;
			this.radioButtonSize9.Text = "9";
			this.radioButtonSize9.UseVisualStyleBackColor = true;
			this.radioButtonSize9.CheckedChanged += new System.EventHandler(this.radioButtonSize9_CheckedChanged);
			// 
			// VersionLabel
			// 
			this.VersionLabel.AutoSize = true;
			this.VersionLabel.Location = new System.Drawing.Point(176, 536);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(78, 13);
			this.VersionLabel.TabIndex = 27;
			this.VersionLabel.Text = "Version 2.0.1.0";
			// 
			// picASCOM
			// 
			this.picASCOM.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picASCOM.Image = global::ASCOM.PelveRen.Properties.Resources.ASCOM;
			this.picASCOM.Location = new System.Drawing.Point(388, 26);
			this.picASCOM.Name = "picASCOM";
			this.picASCOM.Size = new System.Drawing.Size(48, 56);
			this.picASCOM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picASCOM.TabIndex = 3;
			this.picASCOM.TabStop = false;
			this.picASCOM.Click += new System.EventHandler(this.BrowseToAscom);
			this.picASCOM.DoubleClick += new System.EventHandler(this.BrowseToAscom);
			// 
			// textBoxFocus10
			// 
			this.textBoxFocus10.DecimalNumbers = 0;
			this.textBoxFocus10.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus10.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus10.HasNegatives = true;
			this.textBoxFocus10.Location = new System.Drawing.Point(212, 399);
			this.textBoxFocus10.Name = "textBoxFocus10";
			this.textBoxFocus10.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus10.TabIndex = 49;
			this.textBoxFocus10.Text = "0";
			// 
			// textBoxFocus9
			// 
			this.textBoxFocus9.DecimalNumbers = 0;
			this.textBoxFocus9.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus9.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus9.HasNegatives = true;
			this.textBoxFocus9.Location = new System.Drawing.Point(212, 364);
			this.textBoxFocus9.Name = "textBoxFocus9";
			this.textBoxFocus9.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus9.TabIndex = 48;
			this.textBoxFocus9.Text = "0";
			// 
			// textBoxFocus8
			// 
			this.textBoxFocus8.DecimalNumbers = 0;
			this.textBoxFocus8.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus8.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus8.HasNegatives = true;
			this.textBoxFocus8.Location = new System.Drawing.Point(212, 329);
			this.textBoxFocus8.Name = "textBoxFocus8";
			this.textBoxFocus8.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus8.TabIndex = 47;
			this.textBoxFocus8.Text = "0";
			// 
			// textBoxFocus7
			// 
			this.textBoxFocus7.DecimalNumbers = 0;
			this.textBoxFocus7.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus7.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus7.HasNegatives = true;
			this.textBoxFocus7.Location = new System.Drawing.Point(212, 294);
			this.textBoxFocus7.Name = "textBoxFocus7";
			this.textBoxFocus7.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus7.TabIndex = 46;
			this.textBoxFocus7.Text = "0";
			// 
			// textBoxFocus6
			// 
			this.textBoxFocus6.DecimalNumbers = 0;
			this.textBoxFocus6.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus6.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus6.HasNegatives = true;
			this.textBoxFocus6.Location = new System.Drawing.Point(212, 260);
			this.textBoxFocus6.Name = "textBoxFocus6";
			this.textBoxFocus6.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus6.TabIndex = 37;
			this.textBoxFocus6.Text = "0";
			// 
			// textBoxFocus5
			// 
			this.textBoxFocus5.DecimalNumbers = 0;
			this.textBoxFocus5.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus5.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus5.HasNegatives = true;
			this.textBoxFocus5.Location = new System.Drawing.Point(212, 225);
			this.textBoxFocus5.Name = "textBoxFocus5";
			this.textBoxFocus5.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus5.TabIndex = 36;
			this.textBoxFocus5.Text = "0";
			// 
			// textBoxFocus4
			// 
			this.textBoxFocus4.DecimalNumbers = 0;
			this.textBoxFocus4.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus4.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus4.HasNegatives = true;
			this.textBoxFocus4.Location = new System.Drawing.Point(212, 190);
			this.textBoxFocus4.Name = "textBoxFocus4";
			this.textBoxFocus4.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus4.TabIndex = 35;
			this.textBoxFocus4.Text = "0";
			// 
			// textBoxFocus3
			// 
			this.textBoxFocus3.DecimalNumbers = 0;
			this.textBoxFocus3.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus3.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus3.HasNegatives = true;
			this.textBoxFocus3.Location = new System.Drawing.Point(212, 155);
			this.textBoxFocus3.Name = "textBoxFocus3";
			this.textBoxFocus3.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus3.TabIndex = 34;
			this.textBoxFocus3.Text = "0";
			// 
			// textBoxFocus2
			// 
			this.textBoxFocus2.DecimalNumbers = 0;
			this.textBoxFocus2.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus2.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus2.HasNegatives = true;
			this.textBoxFocus2.Location = new System.Drawing.Point(212, 119);
			this.textBoxFocus2.Name = "textBoxFocus2";
			this.textBoxFocus2.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus2.TabIndex = 33;
			this.textBoxFocus2.Text = "0";
			// 
			// textBoxFocus1
			// 
			this.textBoxFocus1.DecimalNumbers = 0;
			this.textBoxFocus1.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus1.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus1.HasNegatives = true;
			this.textBoxFocus1.Location = new System.Drawing.Point(212, 85);
			this.textBoxFocus1.Name = "textBoxFocus1";
			this.textBoxFocus1.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus1.TabIndex = 32;
			this.textBoxFocus1.Text = "0";
			// 
			// textBoxFocus0
			// 
			this.textBoxFocus0.DecimalNumbers = 0;
			this.textBoxFocus0.ForeColor = System.Drawing.Color.Black;
			this.textBoxFocus0.Format = "^(\\-?)(\\d*)$";
			this.textBoxFocus0.HasNegatives = true;
			this.textBoxFocus0.Location = new System.Drawing.Point(212, 50);
			this.textBoxFocus0.Name = "textBoxFocus0";
			this.textBoxFocus0.Size = new System.Drawing.Size(100, 20);
			this.textBoxFocus0.TabIndex = 31;
			this.textBoxFocus0.Text = "0";
			// 
			// SetupDialogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(467, 558);
			this.Controls.Add(this.cmdRetry);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.groupBoxSize);
			this.Controls.Add(this.PortBox);
			this.Controls.Add(this.groupBoxFwdRev);
			this.Controls.Add(this.groupBoxFilterSetup);
			this.Controls.Add(this.picASCOM);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupDialogForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SelvaDex Filter Wheel Setup";
			this.groupBoxFilterSetup.ResumeLayout(false);
			this.groupBoxFilterSetup.PerformLayout();
			this.groupBoxFwdRev.ResumeLayout(false);
			this.groupBoxFwdRev.PerformLayout();
			this.PortBox.ResumeLayout(false);
			this.groupBoxSize.ResumeLayout(false);
			this.groupBoxSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picASCOM)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
    }
}
