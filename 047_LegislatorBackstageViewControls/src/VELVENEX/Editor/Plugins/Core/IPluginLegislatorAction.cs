using System;
using System.Drawing;

namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// Where the editor shows a plug-in's action.
    /// </summary>
    public enum ActionButtonLocation
    {
        MainMenu,
        Menu,
        File,
        Ribbon,
        Toolbar,
        Context,
        About
    }

    /// <summary>
    /// One command of a plug-in, shown at its ButtonLocation in ButtonOrder.
    /// </summary>
    public interface IPluginLegislatorAction : IDisposable
    {
        ActionButtonLocation ButtonLocation { get; }
        int ButtonOrder { get; }
        string Caption { get; }
        string Description { get; }
        bool Enabled { get; }
        bool Visible { get; }
        Bitmap Icon16 { get; }
        Bitmap Icon32 { get; }
        Bitmap Icon48 { get; }
        string MoreInfoUrl { get; }

        object Execute();
    }

    /// <summary>
    /// An action that may ask for a separator before its button.
    /// </summary>
    public interface IPluginLegislatorActionEx : IPluginLegislatorAction
    {
        bool SeparatorBefore { get; }
    }
}
