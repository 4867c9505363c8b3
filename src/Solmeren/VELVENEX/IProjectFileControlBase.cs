using System;

using Solmeren.Common.Interfeces;

namespace VELVENEX
{
	/// <summary>
	/// Используется для привидения типов нужных контролов к одному типу
	/// </summary>
	public interface IProjectFileControlBase
	{
		/// <summary>
		/// Both events carry a string payload, a progress message or the chosen subject.
		/// </summary>
		event EventHandler<EventArgs<string>> Progress;
		event EventHandler<EventArgs<string>> CertifaceteSelected;
		/// <summary>
		/// Selects a certificate by its subject name.
		/// </summary>
		void SelectCertificate(string subjectName);
		void DoProgress(string message);
	}
}
