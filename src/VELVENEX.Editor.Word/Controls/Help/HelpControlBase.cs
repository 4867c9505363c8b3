/*
 * User control that holds a scrollable list of gallery buttons, each of which opens a stored URL
 * when clicked. AddButton builds a button, stores the URL in its Tag and adds it to the
 * fill-docked container. button_Click reads that Tag back and hands its string to Process.Start.
 */
namespace VELVENEX.Editor.Word.Controls.Help
{
    using DevExpress.XtraEditors;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class HelpControlBase : XtraUserControl
	{
		private System.ComponentModel.IContainer components;

		private XtraScrollableControl container;

		public HelpControlBase()
		{
			InitializeComponent();
		}

		public void AddButton(Bitmap icon, string title, string description, string url)
		{
			GalleryItemButton button = new GalleryItemButton
			{
				HeaderText = title,
				DescriptionText = description,
				Image = icon,
				ButtonImageSize = GalleryItemButton.GalleryItemButtonSize.Default,
				Tag = url,
				Dock = DockStyle.Top
			};

			button.Click += button_Click;
			// Each button docks to the top, so WinForms stacks them in order with the most
			// recently added one topmost.
			this.container.Controls.Add(button);
		}

		private void button_Click(object sender, EventArgs e)
		{
			Process.Start((sender as GalleryItemButton).Tag.ToString());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.container = new DevExpress.XtraEditors.XtraScrollableControl();
			this.SuspendLayout();
			// 
			// container
			// 
			this.container.Dock = System.Windows.Forms.DockStyle.Fill;
			this.container.Location = new System.Drawing.Point(0, 0);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(150, 150);
			this.container.TabIndex = 0;
			// 
			// HelpControlBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.container);
			this.Name = "HelpControlBase";
			this.ResumeLayout(false);
		}
	}
}
