/*
 * Toolbar button that opens the add-on's online documentation through the system's default
 * handler. All properties are constant.
 */
using GALRIZO.BestiaPlugin.Properties;
using VELVENEX.Editor.Plugins.Core;
using System.Drawing;

namespace GALRIZO.BestiaPlugin.Actions
{
 public class DocumentationLink3Action : IPluginLegislatorActionEx {
  #region Properties 
  public string Caption
  {
   get
   {
    return "Dokumentacja dodatku \"Finanse Publiczne\" (On-line)";
   }
  }

  public string Description
  {
   get
   {
    return "Opis instalacji, konfiguracji i korzystania z dodatku \"Finanse Publiczne\"";
   }
  }

  public Bitmap Icon16
  {
   get
   {
    return Resources.Help;
   }
  }

  public Bitmap Icon32
  {
   get
   {
    return Resources.Help;
   }
  }

  public Bitmap Icon48
  {
   get
   {
    return Resources.Help;
   }
  }

  public ActionButtonLocation ButtonLocation
  {
   get
   {
    return ActionButtonLocation.Toolbar;
   }
  }

  public int ButtonOrder
  {
   get
   {
    // Same order value as the PDF documentation button, which carries the separator.
    return 6;
   }
  }

  public bool Visible
  {
   get
   {
    return true;
   }
  }

  public bool Enabled
  {
   get
   {
    return true;
   }
  }

  public string MoreInfoUrl
  {
   get
   {
    return "http://www.vendor.example/dodatek-bestia";
   }
  }

  #endregion

  public bool SeparatorBefore
  {
   get
   {
    return false;
   }
  }

  public object Execute()
  {
   // Hands the address to the shell's default handler; errors propagate to the host.
   System.Diagnostics.Process.Start("http://files.vendor.example/static/FinansePubliczne/doc");
   return this;
  }
 }
}
