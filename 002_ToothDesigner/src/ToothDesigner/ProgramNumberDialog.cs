/*
 * Dialog that picks a CNC program number within the shape's hundred. For example, shape 3 allows
 * 300 to 399 and starts at 300 + tn. The label shows the header "%number (name)" and is rebuilt on
 * every value change. OK and Cancel set DialogResult, and the caller reads ProgramNumber
 * afterward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner;

internal class ProgramNumberDialog : Form
{
    private readonly string _name;
    private System.ComponentModel.IContainer components;
    private NumericUpDown programNumberUpDown;
    private Button okButton;
    private Label programNameLabel;
    private Button cancelButton;

    private ProgramNumberDialog()
    {
        InitializeComponent();
    }

    public ProgramNumberDialog(int shape, int tn, string name)
        : this()
    {
        // Must come first, because changing the range or value below can fire ValueChanged, whose
        // handler builds the label from _name.
        _name = name;
        programNumberUpDown.Minimum = 100 * shape;
        // The designer's range is 901 to 919. Setting Maximum below the current value pulls the
        // value down and fires ValueChanged.
        programNumberUpDown.Maximum = (100 * shape) + 99;
        // tn must be 0 to 99, or the Value setter throws. For example, shape 2 with tn 5 gives
        // 205.
        programNumberUpDown.Value = (100 * shape) + tn;
        programNameLabel.Text = GenCncHeader();
    }

    /// <summary>
    /// Uses the enum's numeric value as the hundreds digit.
    /// </summary>
    public ProgramNumberDialog(ShapeType shapeType, int tn, string name)
        : this((int)shapeType, tn, name)
    {
    }

    public int ProgramNumber => (int)programNumberUpDown.Value;

    private void Cancel(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void ConfirmNewNumber(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    private string GenCncHeader()
    {
        // For example, 205 with name "A" gives "%205 (A)".
        return $"%{ProgramNumber} ({_name})";
    }

    private void ChangeProgramNumber(object sender, EventArgs e)
    {
        programNameLabel.Text = GenCncHeader();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramNumberDialog));
        this.programNumberUpDown = new NumericUpDown();
        this.okButton = new Button();
        this.programNameLabel = new Label();
        this.cancelButton = new Button();
        ((System.ComponentModel.ISupportInitialize)(programNumberUpDown)).BeginInit();
        this.SuspendLayout();
        //
        // programNumberUpDown
        // 
        resources.ApplyResources(this.programNumberUpDown, "programNumberUpDown");
        this.programNumberUpDown.Maximum = new decimal(new int[] { 919, 0, 0, 0 });
        this.programNumberUpDown.Minimum = new decimal(new int[] { 901, 0, 0, 0 });
        this.programNumberUpDown.Name = "programNumberUpDown";
        this.programNumberUpDown.Value = new decimal(new int[] { 901, 0, 0, 0 });
        this.programNumberUpDown.ValueChanged += new EventHandler(this.ChangeProgramNumber);
        //
        // okButton
        // 
        resources.ApplyResources(this.okButton, "okButton");
        this.okButton.Name = "okButton";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += this.ConfirmNewNumber;
        //
        // programNameLabel
        // 
        resources.ApplyResources(this.programNameLabel, "programNameLabel");
        this.programNameLabel.Name = "programNameLabel";
        //
        // cancelButton
        //
        this.cancelButton.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(this.cancelButton, "cancelButton");
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += this.Cancel;
        //
        // ProgramNumberDialog
        // 
        this.AcceptButton = this.okButton;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.programNameLabel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.programNumberUpDown);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Name = "ProgramNumberDialog";
        ((System.ComponentModel.ISupportInitialize)(programNumberUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
