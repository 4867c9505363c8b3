/*
 * A combo box whose own drop-down list is shrunk to one pixel and replaced by a CheckComboBoxPanel
 * of checkboxes, placed just under it. Opening the drop-down shows the panel and switches the box
 * to Simple style. Closing the panel switches it back to DropDown style. Each check change, and
 * each close, rewrites Text as the checked texts joined by ";". Key events are all marked handled,
 * so text cannot be typed. The panel lives in the parent's Controls, so the box needs a parent
 * before opening shows anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.Templates.Controls {

public class CheckComboBox : ComboBox
{
   private CheckComboBoxPanel _panel;

   public System.Collections.Generic.IEnumerable<string> CheckedItems
   {
      get
      {
         return _panel.CheckedItems;
      }
   }

   public CheckComboBox()
   {
      this.DoubleBuffered = true;
      _panel = new CheckComboBoxPanel();
      _panel.Visible = false;
      _panel.Closing += new EventHandler(_panel_Close);
      _panel.CheckedItemsChanged += new EventHandler(_panel_CheckedItemsChanged);
      this.DrawMode = DrawMode.OwnerDrawFixed;
      // A one-pixel native list leaves the panel as the only visible list.
      this.DropDownHeight = 1;
      this.DropDownWidth = 1;
      this.IntegralHeight = false;
      this.FormattingEnabled = true;
      this.DropDown += new EventHandler(CheckComboBox_DropDown);
      this.KeyPress += new KeyPressEventHandler(CheckComboBox_KeyPress);
      this.KeyDown += new KeyEventHandler(CheckComboBox_KeyDown);
      this.KeyUp += new KeyEventHandler(CheckComboBox_KeyUp);
      this.ParentChanged += new EventHandler(CheckComboBox_ParentChanged);
   }

   void _panel_CheckedItemsChanged(object sender, EventArgs e)
   {

      // Text follows every check change at once. For example, checking "A" and then "B" gives
      // "A;B;".
      this.Text = this.ToString();


   }

   public void Close()
   {
      if (_panel.Visible)
      {
         _panel.Close();
      }
   }

   void _panel_Close(object sender, EventArgs e)
   {
      this.Text = this.ToString();

      // Undoes the Simple style set when the panel opened.
      this.DropDownStyle = ComboBoxStyle.DropDown;
   }

   void CheckComboBox_DropDown(object sender, EventArgs e)
   {
      _panel.Width = this.Width;
      _panel.Height = 174;
      // Parent coordinates work here because the panel is a sibling in Parent.Controls. The -1
      // overlaps the box's bottom edge by one pixel, and the height is fixed at 174 whatever the
      // item count.
      _panel.Location = new Point(this.Left, this.Top + this.Height - 1);
      _panel.Visible = true;
      this.DropDownStyle = ComboBoxStyle.Simple;
   }

   void CheckComboBox_ParentChanged(object sender, EventArgs e)
   {
      if (this.Parent != null)
      {
         // The panel is added to the new parent and raised above its siblings. While there is no
         // parent, the panel is in no control collection and cannot show.
         this.Parent.Controls.Add(_panel);
         _panel.BringToFront();
      }
   }

   /// <summary>
   /// All three key handlers swallow input, so Text changes only through checks.
   /// </summary>
   void CheckComboBox_KeyUp(object sender, KeyEventArgs e)
   {
      e.Handled = true;
   }

   void CheckComboBox_KeyDown(object sender, KeyEventArgs e)
   {
      e.Handled = true;
   }

   void CheckComboBox_KeyPress(object sender, KeyPressEventArgs e)
   {
      e.Handled = true;
   }

   public void SetCheckState(string byText, bool state)
   {
      _panel.SetCheckState(byText, state);
   }

   public void AddItem(string text)
   {
      this.AddItem(text, false);
   }

   public void AddItem(string text, bool state)
   {
      // Text that fails IsNotNullOrEmpty is dropped without notice.
      if (text.IsNotNullOrEmpty())
      {
         _panel.AddItem(text, state);
      }
   }

   /// <summary>
   /// Each checked text is followed by ";", so the result has a trailing separator. With nothing
   /// checked it is "". If enumeration throws, it falls back to the base text.
   /// </summary>
   public override string ToString()
   {
      try
      {
         string r = "";
         foreach (string text in this.CheckedItems)
         {
            r += text + ";";
         }
         return r;
      }
      catch
      {
         return base.ToString();
      }
   }
}
}
