/*
 * Base panel for template views that loads the template list once and caches it, keeping the count
 * from that load. It also holds the filter settings (search text, favourites, user-only, category,
 * type) that derived classes read in their own Filter and Search. Clicks are passed on through
 * TemplateClick.
 */
using System;
using VELVENEX.Editor.Word.Magic;
using LegislatorWord.Common.Configuration;
using System.Collections.Generic;

namespace VELVENEX.Editor.Word.Controls
{
  internal abstract class MagicViewControllerBase : DevExpress.XtraEditors.PanelControl, IMagicViewController
  {
    public MagicViewControllerBase()
    {
			BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    }
    #region Data
    List<LegislatorTemplateInfo> templates;

    public virtual List<LegislatorTemplateInfo> ResetTemplates()
    {
			// Clearing the cache forces GetAllTemplates to reload from TemplateClass, which also
			// refreshes TemplatesCount.
			templates = null;
      return GetAllTemplates();
		}
    protected List<LegislatorTemplateInfo> GetAllTemplates()
    {
      // Loads only when nothing is cached, so repeated calls return the same list until
      // ResetTemplates is called.
      if (templates.IsNull())
      {
        templates = VELVENEX.Editor.Word.Magic.TemplateClass.LoadTemplates();
				m_TemplatesCount = templates.Count;
			}
      return templates;
    }
    public IEnumerable<LegislatorTemplateInfo> Templates
    {
      // Does not load, so this stays null until GetAllTemplates or ResetTemplates has run once.
      get { return templates; }
    }

    private int m_TemplatesCount;
    public int TemplatesCount
    {
      get { return m_TemplatesCount; }
    }

    private string m_SearchString = string.Empty;
    public string SearchString
    {
      get { return m_SearchString; }
      set { m_SearchString = value; }
    }
    public abstract void Filter();

    public abstract void Search();

    bool m_FavouriteOnly = false;
    /// <summary>Показывать только избранные</summary>
    public bool FavouriteOnly
    {
      get { return m_FavouriteOnly; }
      set { m_FavouriteOnly = value; }
    }
    bool m_UserTemplatesOnly = true;
    /// <summary>Показывать только пользовательские шаблоны</summary>
    public bool UserTemplatesOnly
    {
      get { return m_UserTemplatesOnly; }
      set { m_UserTemplatesOnly = value; }
    }

    string m_ByCategory = string.Empty;

    public string ByCategory
    {
      get { return m_ByCategory; }
      set { m_ByCategory = value; }
    }
    string m_ByType = string.Empty;

    public string ByType
    {
      get { return m_ByType; }
      set { m_ByType = value; }
    }
    #endregion
    #region Публичные события
    public event LegislatorTemplateInfoClickHandler TemplateClick;
    protected void DoTemplateClick(object sender, LegislatorTemplateInfoClickEventArgs e)
    {
      // With no subscribers the click is dropped.
      if (TemplateClick.IsNotNull())
      {
        TemplateClick(sender, e);
      }
    }
    #endregion
  }
}
