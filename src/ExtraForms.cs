/*
 * Two modal dialogs for building Modbus multi-write requests: one lists coils with check boxes,
 * the other lists registers whose values the user types. Neither form creates rows or sends
 * anything. The caller fills the grid exposed through the public property before showing the form,
 * then reads the cells back when Send returns DialogResult.OK. In the register dialog, the
 * value-type combo box, the previousSelectedIndex field and the grid's cell events together keep
 * each value cell in the chosen format: signed, unsigned, or "0x"-prefixed hex whose prefix is
 * removed while the cell is edited.
 */
using System.Windows.Forms;
using System;
using System.Drawing;

namespace Modbus_Tool
{
    /* **********************************
     * 
     * Multiple Write Coils 0x0F Form Code 
     * 
     * **********************************/

    public class MultipleWriteCoils : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        /// <summary>
        /// Points at the same grid as dataGridViewMultipleCoils, so the caller can add one row per
        /// coil and read each row's column 1 check state after the dialog closes.
        /// </summary>
        public DataGridView DataGridViewForCoilsCtrl { get; set;}
        private DataGridView dataGridViewMultipleCoils;
        private Button buttonClose;
        private Button buttonSendMultipleWriteCoils;
        private Button buttonClearAllCoils;
        private Button buttonSetAllCoils;

        private DataGridViewTextBoxColumn CoilAddress;
        private DataGridViewCheckBoxColumn RegValues;


        /* Form Constructor */
        public MultipleWriteCoils()
        {
            InitializeComponent();
            DataGridViewForCoilsCtrl = dataGridViewMultipleCoils;
        }

        private void MultipleWriteCoils_Load(object sender, EventArgs e)
        {
            // Reads Rows[0], so the caller must add at least one row before the form loads. Making
            // column 1 current puts the first check box, not the read-only address, in focus.
            dataGridViewMultipleCoils.CurrentCell = dataGridViewMultipleCoils.Rows[0].Cells[1];
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonClearAllCoils = new System.Windows.Forms.Button();
            this.buttonSetAllCoils = new System.Windows.Forms.Button();
            this.dataGridViewMultipleCoils = new System.Windows.Forms.DataGridView();
            this.CoilAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RegValues = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSendMultipleWriteCoils = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMultipleCoils)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.buttonClearAllCoils);
            this.groupBox1.Controls.Add(this.buttonSetAllCoils);
            this.groupBox1.Controls.Add(this.dataGridViewMultipleCoils);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 361);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Write Multiple Coils";
            // 
            // buttonClearAllCoils
            // 
            this.buttonClearAllCoils.Location = new System.Drawing.Point(114, 31);
            this.buttonClearAllCoils.Name = "buttonClearAllCoils";
            this.buttonClearAllCoils.Size = new System.Drawing.Size(93, 25);
            this.buttonClearAllCoils.TabIndex = 8;
            this.buttonClearAllCoils.Text = "Clear All Coils";
            this.buttonClearAllCoils.UseVisualStyleBackColor = true;
            this.buttonClearAllCoils.Click += new System.EventHandler(this.buttonClearAllCoils_Click);
            // 
            // buttonSetAllCoils
            // 
            this.buttonSetAllCoils.Location = new System.Drawing.Point(15, 31);
            this.buttonSetAllCoils.Name = "buttonSetAllCoils";
            this.buttonSetAllCoils.Size = new System.Drawing.Size(93, 25);
            this.buttonSetAllCoils.TabIndex = 7;
            this.buttonSetAllCoils.Text = "Set All Coils";
            this.buttonSetAllCoils.UseVisualStyleBackColor = true;
            this.buttonSetAllCoils.Click += new System.EventHandler(this.buttonSetAllCoils_Click);
            // 
            // dataGridViewMultipleCoils
            // 
            this.dataGridViewMultipleCoils.AllowUserToAddRows = false;
            this.dataGridViewMultipleCoils.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMultipleCoils.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMultipleCoils.Columns.AddRange(new DataGridViewColumn[] { 
            this.CoilAddress, this.RegValues});
            this.dataGridViewMultipleCoils.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridViewMultipleCoils.Location = new System.Drawing.Point(15, 60);
            this.dataGridViewMultipleCoils.Name = "dataGridViewMultipleCoils";
            this.dataGridViewMultipleCoils.RowHeadersVisible = false;
            this.dataGridViewMultipleCoils.RowTemplate.Height = 25;
            this.dataGridViewMultipleCoils.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridViewMultipleCoils.Size = new System.Drawing.Size(228, 286);
            this.dataGridViewMultipleCoils.TabIndex = 6;
            // 
            // CoilAddress
            // 
            this.CoilAddress.HeaderText = "Coils";
            this.CoilAddress.Name = "CoilAddress";
            this.CoilAddress.ReadOnly = true;
            this.CoilAddress.Resizable = DataGridViewTriState.False;
            // 
            // RegValues
            // 
            this.RegValues.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                NullValue = false,
                BackColor = Color.Ivory,
                SelectionBackColor = Color.Transparent
            };
            this.RegValues.HeaderText = "Select Coils";
            this.RegValues.Name = "RegValues";
            this.RegValues.Resizable = DataGridViewTriState.False;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(99, 379);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSendMultipleWriteCoils
            // 
            this.buttonSendMultipleWriteCoils.Location = new System.Drawing.Point(180, 379);
            this.buttonSendMultipleWriteCoils.Name = "buttonSendMultipleWriteCoils";
            this.buttonSendMultipleWriteCoils.Size = new System.Drawing.Size(75, 25);
            this.buttonSendMultipleWriteCoils.TabIndex = 10;
            this.buttonSendMultipleWriteCoils.Text = "Send";
            this.buttonSendMultipleWriteCoils.UseVisualStyleBackColor = true;
            this.buttonSendMultipleWriteCoils.Click += new System.EventHandler(this.buttonSendMultipleWriteCoils_Click);
            // 
            // MultipleWriteCoils
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(280, 414);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSendMultipleWriteCoils);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultipleWriteCoils";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Multiple Write Coils (0x0F)";
            this.Load += new System.EventHandler(this.MultipleWriteCoils_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMultipleCoils)).EndInit();
            this.ResumeLayout(false);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and returns the
            // value, which lets the caller tell Close apart from Send.
            DialogResult = DialogResult.Cancel;
        }

        private void buttonSendMultipleWriteCoils_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonSetAllCoils_Click(object sender, EventArgs e)
        {
            // Writes column 1 directly, so rows whose cell was still null also become true;
            // NullValue false only draws those as unchecked.
            for (int i = 0; i < dataGridViewMultipleCoils.Rows.Count; i++)
            {
                // set all the coils to true
                dataGridViewMultipleCoils.Rows[i].Cells[1].Value = true;
            }
        }

        private void buttonClearAllCoils_Click(object sender, EventArgs e)
        {
            // Stores an explicit false rather than null, so every row reads back as a bool
            // afterwards.
            for (int i = 0; i < dataGridViewMultipleCoils.Rows.Count; i++)
            {
                // clear all the coils
                dataGridViewMultipleCoils.Rows[i].Cells[1].Value = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }


    /* **********************************
     * 
     * Multiple Write Registers 0x10 Form Code 
     * 
     * **********************************/

    public class MultipleWriteRegistersForm : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        /// <summary>
        /// Same grid as dataGridViewMultipleRegister. The caller puts addresses in column 0 and
        /// reads the value text from column 1.
        /// </summary>
        public DataGridView DataGridViewCtrl { get; set;}
        private DataGridView dataGridViewMultipleRegister;
        private Button buttonClose;
        private Button buttonSendMultipleWrite;
        private Label label1;
        public Button SendButton { get; set; }
        private ComboBox comboBoxValueType;

        /// <summary>
        /// Records the format the value cells are currently written in (0 signed, 1 unsigned, 2
        /// hex). SelectedIndexChanged only reports the new index, and the old one decides how each
        /// cell must be parsed.
        /// </summary>
        private ushort previousSelectedIndex = 0;

        private DataGridViewTextBoxColumn RegAddress;
        private DataGridViewTextBoxColumn RegValues;

        /* Form Constructor */
        public MultipleWriteRegistersForm()
        {
            InitializeComponent();
            DataGridViewCtrl = dataGridViewMultipleRegister;
            SendButton = buttonSendMultipleWrite;
        }

        private void MultipleWriteRegistersForm_Load(object sender, EventArgs e)
        {
            // Moving from no selection (-1) to 0 raises SelectedIndexChanged, which rewrites every
            // row as a signed value. A null cell passes through Convert.ToInt32 as 0, so empty
            // rows show 0.
            comboBoxValueType.SelectedIndex = 0;
            previousSelectedIndex = 0;
            // Rows[0] must exist, so the caller adds rows before showing the form. Because
            // EditMode is EditOnEnter, making column 1 current starts editing the first value.
            DataGridViewCtrl.CurrentCell = DataGridViewCtrl.Rows[0].Cells[1];
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxValueType = new System.Windows.Forms.ComboBox();
            this.dataGridViewMultipleRegister = new System.Windows.Forms.DataGridView();
            this.RegAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RegValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSendMultipleWrite = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMultipleRegister)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxValueType);
            this.groupBox1.Controls.Add(this.dataGridViewMultipleRegister);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 361);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Write Multiple Registers";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 15);
            this.label1.TabIndex = 10;
            this.label1.Text = "Value Type";
            // 
            // comboBoxValueType
            // 
            this.comboBoxValueType.BackColor = System.Drawing.SystemColors.Info;
            this.comboBoxValueType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxValueType.FormattingEnabled = true;
            this.comboBoxValueType.Items.AddRange(new object[] {
            "Signed",
            "Unsigned",
            "Hex"});
            this.comboBoxValueType.Location = new System.Drawing.Point(97, 31);
            this.comboBoxValueType.Name = "comboBoxValueType";
            this.comboBoxValueType.Size = new System.Drawing.Size(146, 23);
            this.comboBoxValueType.TabIndex = 9;
            this.comboBoxValueType.SelectedIndexChanged += new EventHandler(comboBoxValueType_SelectedIndexChanged);
            // 
            // dataGridViewMultipleRegister
            // 
            this.dataGridViewMultipleRegister.AllowUserToAddRows = false;
            this.dataGridViewMultipleRegister.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMultipleRegister.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMultipleRegister.Columns.AddRange(new DataGridViewColumn[] {
            this.RegAddress,
            this.RegValues});
            this.dataGridViewMultipleRegister.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridViewMultipleRegister.Location = new System.Drawing.Point(15, 60);
            this.dataGridViewMultipleRegister.Name = "dataGridViewMultipleRegister";
            this.dataGridViewMultipleRegister.RowHeadersVisible = false;
            this.dataGridViewMultipleRegister.RowTemplate.Height = 25;
            this.dataGridViewMultipleRegister.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridViewMultipleRegister.Size = new System.Drawing.Size(228, 286);
            this.dataGridViewMultipleRegister.TabIndex = 6;
            this.dataGridViewMultipleRegister.CellEndEdit += new DataGridViewCellEventHandler(dataGridViewMultipleRegister_CellEndEdit);
            this.dataGridViewMultipleRegister.CellEnter += new DataGridViewCellEventHandler(dataGridViewMultipleRegister_CellEnter);
            this.dataGridViewMultipleRegister.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridViewMultipleRegister_CellValidating);
            this.dataGridViewMultipleRegister.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridViewMultipleRegister_EditingControlShowing);
            // 
            // RegAddress
            // 
            this.RegAddress.HeaderText = "Address";
            this.RegAddress.Name = "RegAddress";
            this.RegAddress.ReadOnly = true;
            this.RegAddress.Resizable = DataGridViewTriState.False;
            // 
            // RegValues
            // 
            this.RegValues.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                BackColor = Color.Ivory
            };
            this.RegValues.HeaderText = "Enter Values";
            this.RegValues.Name = "RegValues";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(99, 379);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSendMultipleWrite
            // 
            this.buttonSendMultipleWrite.Location = new System.Drawing.Point(180, 379);
            this.buttonSendMultipleWrite.Name = "buttonSendMultipleWrite";
            this.buttonSendMultipleWrite.Size = new System.Drawing.Size(75, 25);
            this.buttonSendMultipleWrite.TabIndex = 7;
            this.buttonSendMultipleWrite.Text = "Send";
            this.buttonSendMultipleWrite.UseVisualStyleBackColor = true;
            this.buttonSendMultipleWrite.Click += new System.EventHandler(this.buttonSendMultipleWrite_Click);
            // 
            // MultipleWriteRegistersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(280, 414);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSendMultipleWrite);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultipleWriteRegistersForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Write Multiple Registers (0x10)";
            this.Load += new EventHandler(MultipleWriteRegistersForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMultipleRegister)).EndInit();
            this.ResumeLayout(false);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void dataGridViewMultipleRegister_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

            // Each block covers only the value column and one format. Setting e.Cancel keeps focus
            // in the cell, with the rejected text, until the user corrects it.
            if ((e.ColumnIndex == 1) && (comboBoxValueType.SelectedIndex == 0))
            {
                int registerValue;
                // int.TryParse accepts text such as "-5" or " 12 " but rejects "1.5" and empty
                // text, so a cleared cell gets the numeric message.
                if (!int.TryParse(Convert.ToString(e.FormattedValue),out registerValue))
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter numeric value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (registerValue < -32768 || registerValue > 32767)
                {
                    // Parsing into int first means 40000 is caught here as out of the Int16 range
                    // rather than failing as a non-number.
                    e.Cancel = true;
                    MessageBox.Show("Enter integer value between -32768 and 32767", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if ((e.ColumnIndex == 1) && (comboBoxValueType.SelectedIndex == 1))
            {
                int registerValue;
                if (!int.TryParse(Convert.ToString(e.FormattedValue), out registerValue))
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter numeric value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (registerValue < 0 || registerValue > 65535)
                {
                    // Text that passes the signed check can fail here: -1 is numeric but below 0.
                    e.Cancel = true;
                    MessageBox.Show("Enter integer value between 0 and 65535", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if ((e.ColumnIndex == 1) && (comboBoxValueType.SelectedIndex == 2))
            {
                // Runs on the bare digits, since CellEnter has removed the "0x". Four hex digits
                // are the most a 16-bit register holds, so "FFFF" passes and "10000" is refused;
                // the return skips the second message.
                if (e.FormattedValue.ToString().Length > 4)
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter maximum 4 characters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty cell fails here because checkHex rejects length 0, so hex mode, like
                // the numeric modes, does not accept a blank value.
                if (!checkHex(Convert.ToString(e.FormattedValue)))
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter valid hex value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Accepts one or more of 0-9 and upper-case A-F; an empty string returns false. The editor
        /// forces upper case, so typed lower-case digits still pass.
        /// </summary>
        public static bool checkHex(string s)
        {
            int len = s.Length;
            if (len == 0)
                return false;
            for (int i = 0; i < len; i++)
            {
                char c = s[i];
                // Plain character ranges, so 'G', '-' or the 'X' of a typed "0X" all fail, which
                // is why the prefix is removed before editing.
                if ((c < '0' || c > '9') && (c < 'A' || c > 'F'))
                {
                    Console.WriteLine("No");
                    return false;
                }
            }
            Console.WriteLine("Yes");
            return true;
        }

        private void buttonSendMultipleWrite_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }


        private void comboBoxValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each case reads every value cell in the old format, wraps it into the new format's
            // 16-bit range, writes it back, and then records the new format.
            int selectedIndex = comboBoxValueType.SelectedIndex;

            switch (selectedIndex)
            {
                case 0:
                    // signed
                    for (int i = 0; i < DataGridViewCtrl.Rows.Count; i++)
                    {
                        int tempValue = 0;
                        if (previousSelectedIndex == 2)
                        {
                            // Hex cells hold "0x" text, so Substring(2) drops the prefix before
                            // the hex parse: "0x9C40" gives 40000.
                            tempValue = int.Parse(DataGridViewCtrl.Rows[i].Cells[1].Value.ToString().Substring(2), System.Globalization.NumberStyles.HexNumber);
                        }
                        else
                        {
                            // Signed and unsigned cells hold numbers or digit text, and
                            // Convert.ToInt32 handles both; a null cell yields 0.
                            tempValue = Convert.ToInt32(DataGridViewCtrl.Rows[i].Cells[1].Value);
                        }

                        {
                            Int16 value = 0;
                            // Folds unsigned values into the signed range by subtracting 65536,
                            // keeping the same 16-bit pattern: 40000 becomes -25536 and 65535
                            // becomes -1.
                            if (tempValue > 32767 || tempValue < -32768)
                            {
                                value = (Int16)(tempValue - 65536);
                            }
                            else
                            {
                                value = Convert.ToInt16(tempValue);
                            }
                            DataGridViewCtrl.Rows[i].Cells[1].Value = value;
                        }
                    }

                    previousSelectedIndex = 0;
                    break;

                case 1:
                    // unsigned
                    for (int i = 0; i < DataGridViewCtrl.Rows.Count; i++)
                    {
                        int tempValue = 0;
                        if (previousSelectedIndex == 2)
                        {
                            tempValue = int.Parse(DataGridViewCtrl.Rows[i].Cells[1].Value.ToString().Substring(2), System.Globalization.NumberStyles.HexNumber);
                        }
                        else
                        {
                            tempValue = Convert.ToInt32(DataGridViewCtrl.Rows[i].Cells[1].Value);
                        }

                        {
                            UInt16 value = 0;
                            // Negative values wrap the other way, and the cast keeps only the low
                            // 16 bits. -1 gives -65537, stored as 65535; -25536 gives -91072,
                            // stored as 40000 again.
                            if (tempValue > 65535 || tempValue < 0)
                            {
                                value = (UInt16)(tempValue - 65536);
                            }
                            else
                            {
                                value = Convert.ToUInt16(tempValue);
                            }
                            DataGridViewCtrl.Rows[i].Cells[1].Value = value;
                        }
                    }

                    previousSelectedIndex = 1;
                    break;

                case 2:
                    // hex
                    for (int i = 0; i < DataGridViewCtrl.Rows.Count; i++)
                    {
                        // Hex is reached only by changing from signed or unsigned, so the cell
                        // holds a number or digit text rather than "0x" text.
                        int value = Convert.ToInt32(DataGridViewCtrl.Rows[i].Cells[1].Value);

                        UInt16 temp = 0;
                        // Signed input wraps as in the unsigned case, so -1 becomes 65535 and is
                        // shown as "0xFFFF".
                        if (value > 65535 || value < 0)
                        {
                            temp = (UInt16)(value - 65536);
                        }
                        else
                        {
                            temp = Convert.ToUInt16(value);
                        }

                        // The X format neither pads nor limits the width: 255 becomes "0xFF" and
                        // 4660 becomes "0x1234".
                        String hexValue = String.Format("0x{0:X}", temp);
                        // Zero would otherwise read "0x0". It is the only value written with four
                        // digits.
                        if (temp == 0)
                        {
                            hexValue = "0x0000";
                        }
                        DataGridViewCtrl.Rows[i].Cells[1].Value = hexValue;
                    }

                    previousSelectedIndex = 2;
                    break;
            }
        }

        private void dataGridViewMultipleRegister_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            // Applies to the value column in every format, so typed hex letters arrive upper case
            // and pass checkHex's 'A'-'F' test; digits and '-' are unaffected.
            if (dataGridViewMultipleRegister.CurrentCell.ColumnIndex == 1) //1 coloumn of datagridview
            {
                if (e.Control is TextBox)
                {
                    TextBox tb = e.Control as TextBox;

                    tb.CharacterCasing = CharacterCasing.Upper;
                }
            }
        }

        private void dataGridViewMultipleRegister_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            dataGridViewMultipleRegister.CurrentCell.Value = dataGridViewMultipleRegister.CurrentCell.Value.ToString().Substring(2);
        }

        private void dataGridViewMultipleRegister_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Strips "0x" from a value cell so the user edits bare hex digits; the read-only
                // address column keeps its text. A null or too-short value throws and is ignored.
                if (comboBoxValueType.SelectedIndex == 2 && e.ColumnIndex == 1)
                {
                    dataGridViewMultipleRegister.CurrentCell.Value = dataGridViewMultipleRegister.CurrentCell.Value.ToString().Substring(2);
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Puts the "0x" back after each edit in hex mode; failures are ignored.
        /// </summary>
        private void dataGridViewMultipleRegister_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (comboBoxValueType.SelectedIndex == 2)
                {
                    // Adds the prefix back to the bare digits, so "9C40" is stored as "0x9C40" for
                    // the next format change to parse.
                    dataGridViewMultipleRegister.CurrentCell.Value = "0x" + dataGridViewMultipleRegister.CurrentCell.Value.ToString();
                }
            } 
            catch(Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
