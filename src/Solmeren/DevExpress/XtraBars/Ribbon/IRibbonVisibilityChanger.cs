namespace DevExpress.XtraBars.Ribbon
{
	/// <summary>
	/// Позволяет скрыть или отобразить ленточное меню формы без нарушения готовой реализации архитектуры, 
	/// что позволяет использовать его для Solmeren.Core.BaseRibbonFormPresenter, а так же позволяет уменьшить смешение наследования.
	/// </summary>
	public interface IRibbonVisibilityChanger
	{
		/// <summary>
		/// Отобразить ленточное меню формы.
		/// </summary>
		void ShowRibbon();
		/// <summary>
		/// Спрятать ленточное меню формы.
		/// </summary>
		void HideRibbon();
	}
}
