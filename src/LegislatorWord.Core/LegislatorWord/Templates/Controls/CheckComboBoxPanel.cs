/*
 * A borderless user control that holds one CheckBox per row in a TableLayoutPanel. It draws a
 * one-pixel blue border and asks for a drop-shadow window class. Any checkbox change raises
 * CheckedItemsChanged, with the checkbox as sender. Close hides the control and raises Closing.
 * Close is reached from the close picture, a click on the bottom strip, or a click on the parent
 * form or parent control. CheckedItems is rebuilt from the checkboxes on each read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.Templates.Controls {
/// <summary>
/// Internal custom ComboBoxPanel to support checkboxes
/// </summary>
internal partial class CheckComboBoxPanel : UserControl
{
   #region Constructor
   public CheckComboBoxPanel()
   {
      InitializeComponent();
      this.Load += CheckComboBoxPanel_Load;



      this.BorderStyle = BorderStyle.None;


   }

   public event EventHandler Closing;

   public event EventHandler CheckedItemsChanged;

   #endregion Constructor

   #region MemberFunctions
   /// <summary>
   /// Only the first checkbox whose text matches exactly is set, so later duplicates keep their
   /// state. If nothing matches, nothing happens. Changing Checked raises CheckedChanged and so
   /// CheckedItemsChanged.
   /// </summary>
   public void SetCheckState(string byText, bool state)
   {
      foreach (CheckBox c in this.panel.Controls)
      {
         if (c.Text == byText)
         {
            c.Checked = state;
            return;
         }
      }
   }

   /// <summary>
   /// The designer's one-pixel absolute rows become AutoSize, so the empty leading rows collapse.
   /// The click hooks let a click on the parent form or parent close the panel.
   /// </summary>
   private void CheckComboBoxPanel_Load(object sender, System.EventArgs e)
   {
      foreach (RowStyle rs in this.panel.RowStyles)
      {
         if (rs.SizeType != SizeType.AutoSize)
            rs.SizeType = SizeType.AutoSize;
      }

      if (ParentForm.IsNotNull())
      {
         ParentForm.Click += Parent_Click;
      }
      if (Parent.IsNotNull())
      {
         Parent.Click += Parent_Click;
      }

   }

   private void Parent_Click(object sender, EventArgs e)
   {
      btnClose_Click(sender, e);
   }


   protected override CreateParams CreateParams
   {
      get
      {
         CreateParams cp = base.CreateParams;
         cp.ClassStyle |= ((int)0x00020000L);     //CS_DROPSHADOW
         return cp;
      }
   }

   protected override void OnPaint(PaintEventArgs e)
   {
      base.OnPaint(e);
      System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, "#569DE5".FromHex(),
          System.Windows.Forms.ButtonBorderStyle.Solid);
   }

   /// <summary>
   /// Each item gets a new AutoSize row. The designer leaves four row styles, so the first item
   /// goes to row 4, after 4+1=5 styles set RowCount to 5.
   /// </summary>
   public void AddItem(string text, bool state)
   {
      CheckBox checkBox = new CheckBox(); ;
      checkBox.Text = text;
      checkBox.Checked = state;
      checkBox.AutoSize = false;
      checkBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      checkBox.BackColor = Color.Transparent;
      checkBox.Height = 17;
      checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

      int row = AddAutoSizeRow();


      this.panel.Controls.Add(checkBox, 0, row);
   }

   /// <summary>
   /// The original sender, the CheckBox, is passed on rather than the panel.
   /// </summary>
   private void checkBox_CheckedChanged(object sender, EventArgs e)
   {
      if (CheckedItemsChanged.IsNotNull())
         CheckedItemsChanged.Invoke(sender, e);
   }

   private int AddAutoSizeRow()
   {
      this.panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
      // RowCount is kept equal to the number of styles, so the returned index is always the row
      // just added.
      this.panel.RowCount = this.panel.RowStyles.Count;
      return this.panel.RowCount - 1;
   }

   private void btnClose_Click(object sender, EventArgs e)
   {
      this.Close();
   }

   /// <summary>
   /// The panel is hidden before Closing is raised, so handlers see it already invisible.
   /// </summary>
   public void Close()
   {
      this.Visible = false;
      if (this.Closing.IsNotNull())
         Closing(this, EventArgs.Empty);
   }

   /// <summary>
   /// A fresh list on each read, in the order the checkboxes sit in panel.Controls.
   /// </summary>
   public IEnumerable<string> CheckedItems
   {
      get
      {
         List<string> r = new List<string>();
         foreach (CheckBox c in this.panel.Controls)
         {
            if (c.Checked)
            {
               r.Add(c.Text);
            }
         }
         return r;
      }
   }

   /// <summary>
   /// The enter, hover and move handlers all set the same highlight, and leave clears it to
   /// transparent.
   /// </summary>
   private void btnClose_MouseEnter(object sender, System.EventArgs e)
   {
      (sender as Control).BackColor = "#D5E1F2".FromHex();
   }
   private void btnClose_MouseHover(object sender, System.EventArgs e)
   {
      (sender as Control).BackColor = "#D5E1F2".FromHex();
   }
   private void btnClose_MouseLeave(object sender, System.EventArgs e)
   {
      (sender as Control).BackColor = Color.Transparent;
   }

   private void btnClose_MouseMove(object sender, MouseEventArgs e)
   {
      (sender as Control).BackColor = "#D5E1F2".FromHex();
   }

   #endregion  MemberFunctions




}
}
