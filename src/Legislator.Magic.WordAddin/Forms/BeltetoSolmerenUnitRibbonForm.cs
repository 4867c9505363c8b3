using System;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.Magic.WordAddin.Forms
{
	/// <summary>
	/// The text of a unit of an act of the legal basis as the legal-act base gives it (HTML, shown as
	/// its text), with the link to the unit in that base.
	/// </summary>
	public class BeltetoSolmerenUnitRibbonForm : XtraForm
	{
		private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
		private readonly LinkLabel link = new LinkLabel { Dock = DockStyle.Bottom, Text = "Otwórz w bazie aktów prawnych" };

		public BeltetoSolmerenUnitRibbonForm()
		{
			Width = 700;
			Height = 500;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(text);
			Controls.Add(link);
			link.LinkClicked += (sender, e) => { if (link.Tag is string url && url.IsNotNullOrEmpty()) Process.Start(url); };
		}

		public void LoadData(string html, string caption, string beltetoUrl)
		{
			Text = caption;
			var paragraphs = Regex.Replace(html ?? string.Empty, @"</p>|<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
			text.Text = WebUtility.HtmlDecode(Regex.Replace(paragraphs, "<[^>]+>", string.Empty)).Trim();
			link.Tag = beltetoUrl;
			link.Visible = beltetoUrl.IsNotNullOrEmpty();
		}
	}
}
