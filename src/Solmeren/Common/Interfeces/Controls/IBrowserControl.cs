/*
 * Abstracts an embedded document viewer that navigates to a URL, pages through a loaded file,
 * zooms and closes it.
 */
using System;
namespace Solmeren.Common.Interfeces.Controls
{
	public interface IBrowserControl : IDisposable
	{
		void Navigate(string url);

		void HideToolbars();

		void GoToPage(int pageNumber);

		bool Enabled { get; set; }

		void SetZoom(int factor);

		void NextPage();

		void PreviousPage();

		bool CanPrevious { get; }

		bool CanNext { get; }

		void CloseFile();

		bool IsBlank { get; }
	}
}
