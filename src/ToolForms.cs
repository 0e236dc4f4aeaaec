/*
 * Four small dialogs: a series-name prompt, a signed register value prompt, a hex to decimal
 * converter and a fixed list of Modbus exception codes. Each builds its controls in code, and the
 * two prompts report OK or Cancel through their buttons' DialogResult.
 */
namespace Modbus_Tool
{
    /* **********************************
     * 
     * Series Name Form Code 
     * 
     * **********************************/

    public class SeriesNameForm : Form
    {
        private TextBox textBoxSeriesName;
        private Label labelSeriesName;
        private Button buttonOK;
        private Button buttonCancel;

        public SeriesNameForm()
        {
            InitializeComponent();
        }

        /// <summary>The name entered; empty when the user left the box empty.</summary>
        public string SeriesTitle => textBoxSeriesName.Text.Trim();

        private void InitializeComponent()
        {
            this.labelSeriesName = new Label { AutoSize = true, Location = new Point(12, 15), Name = "labelSeriesName", Text = "Series Name" };
            this.textBoxSeriesName = new TextBox { Location = new Point(100, 12), Name = "textBoxSeriesName", Size = new Size(170, 23), TabIndex = 0 };
            this.buttonOK = new Button { DialogResult = DialogResult.OK, Location = new Point(114, 48), Name = "buttonOK", Size = new Size(75, 25), TabIndex = 1, Text = "OK" };
            this.buttonCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(195, 48), Name = "buttonCancel", Size = new Size(75, 25), TabIndex = 2, Text = "Cancel" };
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 85);
            this.Controls.AddRange(new Control[] { this.labelSeriesName, this.textBoxSeriesName, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeriesNameForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Live Chart Series Name";
        }
    }

    /* **********************************
     * 
     * Register Value Form Code 
     * 
     * **********************************/

    public class RegisterValue : Form
    {
        private Label labelRegister;
        private NumericUpDown numericUpDownValue;
        private Button buttonOK;
        private Button buttonCancel;

        public RegisterValue()
        {
            InitializeComponent();
        }

        /// <summary>The address of the register to write, shown to the user.</summary>
        public int RegNumber
        {
            // The address is kept boxed in the label's Tag, so reading RegNumber before it has
            // been set fails to unbox a null Tag.
            get { return (int)labelRegister.Tag; }
            set
            {
                labelRegister.Tag = value;
                labelRegister.Text = "Register " + value;
            }
        }

        /// <summary>The signed 16-bit value entered.</summary>
        public short ReturnRegValue => (short)numericUpDownValue.Value;

        private void InitializeComponent()
        {
            this.labelRegister = new Label { AutoSize = true, Location = new Point(12, 15), Name = "labelRegister", Text = "Register" };
            this.numericUpDownValue = new NumericUpDown { Location = new Point(120, 12), Maximum = 32767, Minimum = -32768, Name = "numericUpDownValue", Size = new Size(150, 23), TabIndex = 0 };
            this.buttonOK = new Button { DialogResult = DialogResult.OK, Location = new Point(114, 48), Name = "buttonOK", Size = new Size(75, 25), TabIndex = 1, Text = "OK" };
            this.buttonCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(195, 48), Name = "buttonCancel", Size = new Size(75, 25), TabIndex = 2, Text = "Cancel" };
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 85);
            this.Controls.AddRange(new Control[] { this.labelRegister, this.numericUpDownValue, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterValue";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Register Value";
        }
    }

    /* **********************************
     * 
     * Hex To Decimal Form Code 
     * 
     * **********************************/

    public class HextoDec : Form
    {
        private Label labelHex;
        private TextBox textBoxHex;
        private Label labelDec;
        private TextBox textBoxDec;
        private Button buttonConvert;

        public HextoDec()
        {
            InitializeComponent();
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            string hex = textBoxHex.Text.Trim();
            // The prefix check ignores case, so "0x1F" and "0X1F" both become "1F".
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                hex = hex.Substring(2);
            try
            {
                // The parse is base 16, so "1F" gives 31. More than 16 digits overflows ulong and,
                // like empty or non-hex text, ends in the catch.
                textBoxDec.Text = Convert.ToUInt64(hex, 16).ToString();
            }
            catch (Exception)
            {
                // The old result is cleared so a failed conversion never leaves a stale number
                // showing.
                textBoxDec.Text = "";
                MessageBox.Show("Please enter a valid hex value (at most 16 digits 0-9, A-F).", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.labelHex = new Label { AutoSize = true, Location = new Point(12, 15), Name = "labelHex", Text = "Hex" };
            this.textBoxHex = new TextBox { CharacterCasing = CharacterCasing.Upper, Location = new Point(80, 12), Name = "textBoxHex", Size = new Size(190, 23), TabIndex = 0 };
            this.labelDec = new Label { AutoSize = true, Location = new Point(12, 44), Name = "labelDec", Text = "Decimal" };
            this.textBoxDec = new TextBox { Location = new Point(80, 41), Name = "textBoxDec", ReadOnly = true, Size = new Size(190, 23), TabIndex = 2 };
            this.buttonConvert = new Button { Location = new Point(195, 72), Name = "buttonConvert", Size = new Size(75, 25), TabIndex = 1, Text = "Convert" };
            this.buttonConvert.Click += new EventHandler(this.buttonConvert_Click);
            this.AcceptButton = this.buttonConvert;
            this.ClientSize = new Size(284, 109);
            this.Controls.AddRange(new Control[] { this.labelHex, this.textBoxHex, this.labelDec, this.textBoxDec, this.buttonConvert });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HextoDec";
            this.Text = "Hex To Decimal";
        }
    }

    /* **********************************
     * 
     * Modbus Error Codes Help Form Code 
     * 
     * **********************************/

    public class Help : Form
    {
        private ListView listViewCodes;

        public Help()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each string array becomes one row, filling Code, Name and Meaning in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewCodes = new ListView { Dock = DockStyle.Fill, FullRowSelect = true, Name = "listViewCodes", View = View.Details };
            this.listViewCodes.Columns.Add("Code", 50);
            this.listViewCodes.Columns.Add("Name", 210);
            this.listViewCodes.Columns.Add("Meaning", 480);
            foreach (string[] code in new[]
            {
                new[] { "01", "Illegal Function", "The slave does not support the function code of the request." },
                new[] { "02", "Illegal Data Address", "The address, or the address plus count, is outside what the slave holds." },
                new[] { "03", "Illegal Data Value", "A value in the request is not allowed, e.g. a count out of range." },
                new[] { "04", "Slave Device Failure", "The slave failed while carrying out the request." },
                new[] { "05", "Acknowledge", "The slave accepted a long request and is still working on it." },
                new[] { "06", "Slave Device Busy", "The slave is busy with a long request; send again later." },
                new[] { "07", "Negative Acknowledge", "The slave cannot carry out the programming function." },
                new[] { "08", "Memory Parity Error", "The slave found a parity error in its extended memory." },
                new[] { "0A", "Gateway Path Unavailable", "The gateway has no path to the target device." },
                new[] { "0B", "Gateway Target Failed To Respond", "The target device behind the gateway did not answer." },
            })
                this.listViewCodes.Items.Add(new ListViewItem(code));
            this.ClientSize = new Size(760, 260);
            this.Controls.Add(this.listViewCodes);
            this.Name = "Help";
            this.Text = "Modbus Error Codes";
        }
    }
}
