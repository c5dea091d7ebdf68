/*
 * Provides a window that calls into a mixed C++/CLI assembly and logs the results as formatted
 * text. Each button handler appends to a read-only RichTextBox in the same way: it adds spacing,
 * moves the selection to the end, writes a larger header, then writes bold labels with plain
 * values separated by a tab. AppendString switches the selection font only while its own text is
 * appended, then restores it, so later AppendText calls keep the base font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZenreNex.Samples.CLRCallingNative.MixedDLL;

namespace ZenreNex.Samples.CLRCallingNative.CLRClient {
    public class MainForm : Form {
        public MainForm() {
            // Windows Form Designer generated code.
            this.InitializeComponent();
        }

        private void btnCreate_Click(object sender, EventArgs e) {
            this.AppendVSpace();
            // The header size is read from SelectionFont before AppendString moves the selection,
            // so selecting the end first makes the size come from the font at the end of the text.
            this.richTextBox.Select(this.richTextBox.TextLength, 0);
            this.AppendHeader("New person :");

            // Person is disposed when the block ends, so Age is read inside the block.
            using (Person person = new Person(this.txtName.Text, this.dateTimePicker.Value)) {
                /* Additions to RichTextBox */
                this.AppendString("Name :", this.richTextBox.SelectionFont.SizeInPoints, FontStyle.Bold);
                this.richTextBox.AppendText("\t");
                this.richTextBox.AppendText(this.txtName.Text);
                this.richTextBox.AppendText(Environment.NewLine);
                this.AppendString("Birth :", this.richTextBox.SelectionFont.SizeInPoints, FontStyle.Bold);
                this.richTextBox.AppendText("\t");
                this.richTextBox.AppendText(this.dateTimePicker.Value.ToShortDateString());
                this.richTextBox.AppendText(Environment.NewLine);
                this.AppendString("Age :", this.richTextBox.SelectionFont.SizeInPoints, FontStyle.Bold);
                this.richTextBox.AppendText("\t");
                this.richTextBox.AppendText(person.Age.ToString());
                this.richTextBox.AppendText(Environment.NewLine);
            }
            // AppendText leaves the caret after the appended text, so this scrolls the newest
            // entry into view.
            this.richTextBox.ScrollToCaret();
        }

        private void btnIndirectCall_Click(object sender, EventArgs e) {
            this.AppendVSpace();
            this.richTextBox.Select(this.richTextBox.TextLength, 0);
            this.AppendHeader("Indirect C API calls :");

            /* 
                 * Make indirect calls to static C functions and variables "under control" your C++/CLI assembly.
                 * */
            this.AppendString("C function returns :", this.richTextBox.SelectionFont.SizeInPoints, FontStyle.Bold);
            this.richTextBox.AppendText("\t");
            // These are static members of Person, so no instance is created or disposed here.
            this.richTextBox.AppendText(Person.CallCFunctionImplicit().ToString());
            this.richTextBox.AppendText(Environment.NewLine);
            this.AppendString("C variable value :", this.richTextBox.SelectionFont.SizeInPoints, FontStyle.Bold);
            this.richTextBox.AppendText("\t");
            this.richTextBox.AppendText(Person.CallCVarImplicit().ToString());
            this.richTextBox.AppendText(Environment.NewLine);
            this.richTextBox.ScrollToCaret();
        }

        private void btnDirectCall_Click(object sender, EventArgs e) {
            this.AppendVSpace();
            this.richTextBox.Select(this.richTextBox.TextLength, 0);
            this.AppendHeader("Direct C API call:");

            /* 
                 * Make direct calls to C API functions and variables "over your private C++/CLI functions". 
                 * */
            this.AppendString("C variable value :", this.richTextBox.SelectionFont.SizeInPoints, FontStyle.Bold);
            this.richTextBox.AppendText("\t");
            this.richTextBox.AppendText(Person.fnNativeDLL().ToString());
            this.richTextBox.AppendText(Environment.NewLine);
            this.richTextBox.ScrollToCaret();
        }

        /// <summary>
        /// The font is applied to an empty selection at the end so that the appended text takes it.
        /// The selection then moves past that text and the old font is restored, so the new style
        /// does not carry over. Empty or null text writes nothing.
        /// </summary>
        private void AppendString(string text, float sizeEm, FontStyle style) {
            if (string.IsNullOrEmpty(text)) { return; }
            this.richTextBox.Select(this.richTextBox.TextLength, 0);
            int start = this.richTextBox.SelectionStart;
            int end = start + text.Length;
            if (start == end) { return; }
            Font oldFont = this.richTextBox.SelectionFont;
            this.richTextBox.SelectionFont = new Font(oldFont.FontFamily, sizeEm, style);
            this.richTextBox.AppendText(text);
            this.richTextBox.Select(end, 0);
            this.richTextBox.SelectionFont = oldFont;
        }

        private void AppendVSpace() {
            // Spacing is skipped on an empty box, so the first entry starts on the top line.
            if (this.richTextBox.TextLength != 0) {
                this.richTextBox.AppendText(Environment.NewLine);
                this.richTextBox.AppendText(Environment.NewLine);
            }
        }

        private void AppendHeader(string text) {
            // The header is four points larger, rounded up. For the 8pt Verdana base this gives
            // 12pt, and 8.25pt would give 13pt.
            this.AppendString(
                    text,
                    (float)Math.Ceiling(this.richTextBox.SelectionFont.SizeInPoints + 4f),
                    FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            this.richTextBox.AppendText(Environment.NewLine);
            this.richTextBox.AppendText(Environment.NewLine);
        }

        protected override void Dispose(bool disposing) {
            // Only the ToolTip is registered in components. Controls are disposed through
            // base.Dispose.
            if (disposing && (this.components != null)) { this.components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Group boxes, labels and buttons are locals, reachable only through the Controls
        /// collections. Click handlers are wired here, and AcceptButton makes Enter trigger Create.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(components);
            this.txtName = new System.Windows.Forms.TextBox();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            System.Windows.Forms.GroupBox groupBoxPerson = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Button btnDirectCall = new System.Windows.Forms.Button();
            System.Windows.Forms.Button btnIndirectCall = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lblBirthDate = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblName = new System.Windows.Forms.Label();
            System.Windows.Forms.Button btnCreate = new System.Windows.Forms.Button();
            System.Windows.Forms.GroupBox groupBoxTrace = new System.Windows.Forms.GroupBox();
            groupBoxPerson.SuspendLayout();
            groupBoxTrace.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPerson
            // 
            groupBoxPerson.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            groupBoxPerson.CausesValidation = false;
            groupBoxPerson.Controls.Add(btnDirectCall);
            groupBoxPerson.Controls.Add(btnIndirectCall);
            groupBoxPerson.Controls.Add(lblBirthDate);
            groupBoxPerson.Controls.Add(lblName);
            groupBoxPerson.Controls.Add(this.txtName);
            groupBoxPerson.Controls.Add(btnCreate);
            groupBoxPerson.Controls.Add(this.dateTimePicker);
            groupBoxPerson.Location = new System.Drawing.Point(13, 12);
            groupBoxPerson.Name = "groupBoxNewPerson";
            groupBoxPerson.Size = new System.Drawing.Size(367, 75);
            groupBoxPerson.TabIndex = 9;
            groupBoxPerson.TabStop = false;
            groupBoxPerson.Text = "New person to &instanciate :";
            // 
            // btnDirectCall
            // 
            btnDirectCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnDirectCall.Location = new System.Drawing.Point(319, 46);
            btnDirectCall.Name = "btnDirectCall";
            btnDirectCall.Size = new System.Drawing.Size(42, 23);
            btnDirectCall.TabIndex = 7;
            btnDirectCall.Text = "D call";
            this.toolTip.SetToolTip(btnDirectCall, "Direct native C API call.");
            btnDirectCall.UseVisualStyleBackColor = true;
            btnDirectCall.Click += new EventHandler(this.btnDirectCall_Click);
            // 
            // btnIndirectCall
            // 
            btnIndirectCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnIndirectCall.Location = new System.Drawing.Point(270, 46);
            btnIndirectCall.Name = "btnIndirectCall";
            btnIndirectCall.Size = new System.Drawing.Size(42, 23);
            btnIndirectCall.TabIndex = 6;
            btnIndirectCall.Text = "I call";
            this.toolTip.SetToolTip(btnIndirectCall, "Indirect native C API call.");
            btnIndirectCall.UseVisualStyleBackColor = true;
            btnIndirectCall.Click += new EventHandler(this.btnIndirectCall_Click);
            // 
            // lblBirthDate
            // 
            lblBirthDate.AutoSize = true;
            lblBirthDate.CausesValidation = false;
            lblBirthDate.Location = new System.Drawing.Point(6, 51);
            lblBirthDate.Name = "lblBirthDate";
            lblBirthDate.Size = new System.Drawing.Size(55, 13);
            lblBirthDate.TabIndex = 3;
            lblBirthDate.Text = "&Birthdate :";
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.CausesValidation = false;
            lblName.Location = new System.Drawing.Point(6, 22);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(41, 13);
            lblName.TabIndex = 1;
            lblName.Text = "&Name :";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(68, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(197, 20);
            this.txtName.TabIndex = 2;
            // 
            // btnCreate
            // 
            btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnCreate.CausesValidation = false;
            btnCreate.Location = new System.Drawing.Point(271, 17);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new System.Drawing.Size(90, 23);
            btnCreate.TabIndex = 5;
            btnCreate.Text = "&Create !";
            this.toolTip.SetToolTip(btnCreate, "Create a new person with given name and birthdate.");
            btnCreate.UseVisualStyleBackColor = true;
            btnCreate.Click += new EventHandler(this.btnCreate_Click);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker.Location = new System.Drawing.Point(68, 47);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(197, 20);
            this.dateTimePicker.TabIndex = 4;
            // 
            // groupBoxTrace
            // 
            groupBoxTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            groupBoxTrace.CausesValidation = false;
            groupBoxTrace.Controls.Add(this.richTextBox);
            groupBoxTrace.Location = new System.Drawing.Point(12, 93);
            groupBoxTrace.Name = "groupBoxTrace";
            groupBoxTrace.Size = new System.Drawing.Size(368, 161);
            groupBoxTrace.TabIndex = 10;
            groupBoxTrace.TabStop = false;
            groupBoxTrace.Text = "&Trace :";
            // 
            // richTextBox
            // 
            this.richTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox.CausesValidation = false;
            this.richTextBox.Font = new Font("Verdana", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.richTextBox.Location = new System.Drawing.Point(6, 19);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(356, 136);
            this.richTextBox.TabIndex = 9;
            this.richTextBox.Text = "";
            // 
            // MainForm
            // 
            this.AcceptButton = btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 266);
            this.Controls.Add(groupBoxPerson);
            this.Controls.Add(groupBoxTrace);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "C# - Mixed C++ assembly Caller";
            groupBoxPerson.ResumeLayout(false);
            groupBoxPerson.PerformLayout();
            groupBoxTrace.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private IContainer components;
        private ToolTip toolTip;
        private TextBox txtName;
        private DateTimePicker dateTimePicker;
        private RichTextBox richTextBox;
    }
}
