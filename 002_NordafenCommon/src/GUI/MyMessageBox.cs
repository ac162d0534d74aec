/*
 * Modal message dialog with text, an OK button, an optional cancel button, and either a system
 * icon or a flat "new style" colour scheme. The static Show builds and styles the form, shows it
 * with ShowDialog and returns true only when OK was clicked; Cancel, Escape or closing the window
 * return false. The constructor fills in the texts, collapses the cancel column when asked, and
 * makes the window taller so long descriptions fit.
 */
namespace Nordafen.Common.GUI
{
  public class MyMessageBox : System.Windows.Forms.Form
  {
    public System.Windows.Forms.Label Label
    {
      get { return _descriptionLabel; }
    }

    /// <summary>
    /// Exclamation and ExclamationTriangle equal Warning, and Information equals Info, so they are
    /// handled identically in Show.
    /// </summary>
    public enum Image { None, Warning, Info, Error, Exclamation = Warning, ExclamationTriangle = Warning, Information = Info };

    /// <summary>
    /// Only OnOkClicked sets it; every other way of closing leaves it false.
    /// </summary>
    private bool _result = false;

    public MyMessageBox(string title, string description, bool showCancel, string okName, string cancelName, bool showInTaskBar)
    {
      InitializeComponent();
      this.Text = title;
      this.ShowInTaskbar = showInTaskBar;
      _descriptionLabel.Text = description;
      _okButton.Text = okName;
      _cancelButton.Text = cancelName;
      if (!showCancel)
      {
        // Collapses column 0 to zero width so that OK, in column 1, fills the row.
        _buttonLayoutPanel.ColumnStyles[0] = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0.0f);
        _cancelButton.Visible = false;
      }

      // Resize window if description text is longer than two lines
      System.Windows.Forms.Label lbl = _descriptionLabel;
      // Measures the text at the width inside the label's horizontal padding. For example, a
      // 60-pixel label with 80 pixels of text plus 20 of vertical padding makes the window 40
      // pixels taller; the increase is capped at 500.
      System.Drawing.SizeF sz = CreateGraphics().MeasureString(description, lbl.Font, lbl.Width - lbl.Padding.Left - lbl.Padding.Right);
      if (sz.Height + lbl.Padding.Top + lbl.Padding.Bottom > lbl.Height)
      {
        this.Height += System.Math.Min(500, (int)(sz.Height + lbl.Padding.Top + lbl.Padding.Bottom) - lbl.Height);
      }

      // Gives OK the initial focus.
      _okButton.Select();
    }

    private void OnOkClicked(object sender, System.EventArgs e)
    {
      _result = true;
      this.Close();
    }

    /// <summary>
    /// Uses an empty title.
    /// </summary>
    public static bool Show(string description) => Show("", description);

    public static bool Show(string title, string description) =>
      Show(title, description, false, "OK", "Cancel", false);

    public static bool Show(string title, string description, bool showCancel = false, string okName = "OK", string cancelName = "Cancel", bool showInTaskBar = false,
      System.Windows.Forms.Control owner = null, Image image = Image.None, bool newStyle = false)
    {
      var f = new MyMessageBox(title, description, showCancel, okName, cancelName, showInTaskBar);

      if (newStyle)
      {
        f.BackColor = System.Drawing.Color.White;
        f.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        f.MinimizeBox = false;
        f.MaximizeBox = false;

        f._okButton.BackColor = System.Drawing.Color.SteelBlue;
        f._okButton.ForeColor = System.Drawing.Color.White;
        f._okButton.Font = new System.Drawing.Font("Open Sans", 8F, System.Drawing.FontStyle.Regular);

        f._cancelButton.BackColor = System.Drawing.Color.FromArgb(110, 140, 160);
        f._cancelButton.ForeColor = System.Drawing.Color.White;
        f._cancelButton.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular);

        f._descriptionLabel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);

        f.Font = new System.Drawing.Font("Open Sans", 11F, System.Drawing.FontStyle.Regular);

        // In new style the picture box is hidden, so the image only colours the description: red
        // for Error and amber for Warning, while Info and None keep the grey.
        if (image == Image.Error)
          f._descriptionLabel.ForeColor = System.Drawing.Color.IndianRed;
        else if (image == Image.Warning)
          f._descriptionLabel.ForeColor = System.Drawing.Color.FromArgb(188, 145, 32);

        f._pictureBox.Visible = false;
        f._pictureBox.Width = 0;
      }
      else switch (image)
        {
          case Image.Warning:
            f._pictureBox.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
            break;
          case Image.Error:
            f._pictureBox.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            break;
          case Image.Info:
            f._pictureBox.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            break;
          // Any other value is treated as None; the zero width lets the docked label take the
          // freed space.
          default:
          case Image.None:
            f._pictureBox.Visible = false;
            f._pictureBox.Width = 0;
            break;
        }

      if (owner != null)
        f.ShowDialog(owner);
      else
        f.ShowDialog();

      return f._result;
    }

    private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // KeyPreview is set in InitializeComponent, so the form sees Escape even when a button has
      // focus; closing this way leaves the result false.
      if (e.KeyCode == System.Windows.Forms.Keys.Escape) this.Close();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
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
      _buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      _okButton = new System.Windows.Forms.Button();
      _cancelButton = new System.Windows.Forms.Button();
      _descriptionLabel = new System.Windows.Forms.Label();
      _outerPanel = new System.Windows.Forms.Panel();
      _pictureBox = new System.Windows.Forms.PictureBox();
      _buttonLayoutPanel.SuspendLayout();
      _outerPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)_pictureBox).BeginInit();
      SuspendLayout();
      // 
      // _buttonLayoutPanel
      // 
      _buttonLayoutPanel.ColumnCount = 2;
      _buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      _buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      _buttonLayoutPanel.Controls.Add(_okButton, 1, 0);
      _buttonLayoutPanel.Controls.Add(_cancelButton, 0, 0);
      _buttonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      _buttonLayoutPanel.Location = new System.Drawing.Point(0, 60);
      _buttonLayoutPanel.Name = "_buttonLayoutPanel";
      _buttonLayoutPanel.Padding = new System.Windows.Forms.Padding(2);
      _buttonLayoutPanel.RowCount = 1;
      _buttonLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      _buttonLayoutPanel.Size = new System.Drawing.Size(544, 32);
      _buttonLayoutPanel.TabIndex = 3;
      // 
      // _okButton
      // 
      _okButton.AutoSize = true;
      _okButton.Dock = System.Windows.Forms.DockStyle.Fill;
      _okButton.Location = new System.Drawing.Point(275, 5);
      _okButton.Name = "_okButton";
      _okButton.Size = new System.Drawing.Size(264, 22);
      _okButton.TabIndex = 2;
      _okButton.Text = "OK";
      _okButton.UseVisualStyleBackColor = true;
      _okButton.Click += OnOkClicked;
      // 
      // _cancelButton
      // 
      _cancelButton.AutoSize = true;
      _cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      _cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
      _cancelButton.Location = new System.Drawing.Point(5, 5);
      _cancelButton.Name = "_cancelButton";
      _cancelButton.Size = new System.Drawing.Size(264, 22);
      _cancelButton.TabIndex = 1;
      _cancelButton.Text = "Cancel";
      _cancelButton.UseVisualStyleBackColor = true;
      // 
      // _descriptionLabel
      // 
      _descriptionLabel.AutoEllipsis = true;
      _descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      _descriptionLabel.Location = new System.Drawing.Point(62, 0);
      _descriptionLabel.MinimumSize = new System.Drawing.Size(50, 30);
      _descriptionLabel.Name = "_descriptionLabel";
      _descriptionLabel.Padding = new System.Windows.Forms.Padding(2, 10, 2, 10);
      _descriptionLabel.Size = new System.Drawing.Size(482, 60);
      _descriptionLabel.TabIndex = 0;
      _descriptionLabel.Text = "Description";
      _descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _outerPanel
      // 
      _outerPanel.Controls.Add(_descriptionLabel);
      _outerPanel.Controls.Add(_pictureBox);
      _outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      _outerPanel.Location = new System.Drawing.Point(0, 0);
      _outerPanel.Name = "_outerPanel";
      _outerPanel.Size = new System.Drawing.Size(544, 60);
      _outerPanel.TabIndex = 4;
      // 
      // _pictureBox
      // 
      _pictureBox.Dock = System.Windows.Forms.DockStyle.Left;
      _pictureBox.Location = new System.Drawing.Point(0, 0);
      _pictureBox.Name = "_pictureBox";
      _pictureBox.Size = new System.Drawing.Size(62, 60);
      _pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      _pictureBox.TabIndex = 1;
      _pictureBox.TabStop = false;
      // 
      // MyMessageBox
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      AutoSize = true;
      ClientSize = new System.Drawing.Size(544, 92);
      Controls.Add(_outerPanel);
      Controls.Add(_buttonLayoutPanel);
      Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      KeyPreview = true;
      Name = "MyMessageBox";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "Title";
      KeyDown += OnKeyDown;
      _buttonLayoutPanel.ResumeLayout(false);
      _buttonLayoutPanel.PerformLayout();
      _outerPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)_pictureBox).EndInit();
      ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Label _descriptionLabel;
    private System.Windows.Forms.Button _cancelButton;
    private System.Windows.Forms.Button _okButton;
    private System.Windows.Forms.TableLayoutPanel _buttonLayoutPanel;
    private System.Windows.Forms.Panel _outerPanel;
    private System.Windows.Forms.PictureBox _pictureBox;
    private System.ComponentModel.IContainer components = null;
  }
}
