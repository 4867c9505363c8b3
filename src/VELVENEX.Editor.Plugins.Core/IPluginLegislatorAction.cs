using System.Drawing;

namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// One command of a plug-in, shown by the editor at ButtonLocation in ButtonOrder; Execute runs it.
    /// </summary>
    public interface IPluginLegislatorAction
    {
        ActionButtonLocation ButtonLocation { get; }

        int ButtonOrder { get; }

        string Caption { get; }

        string Description { get; }

        bool Enabled { get; }

        Bitmap Icon16 { get; }

        Bitmap Icon32 { get; }

        Bitmap Icon48 { get; }

        string MoreInfoUrl { get; }

        bool Visible { get; }

        object Execute();
    }

    /// <summary>
    /// An action that may ask for a separator before its button.
    /// </summary>
    public interface IPluginLegislatorActionEx : IPluginLegislatorAction
    {
        bool SeparatorBefore { get; }
    }

    /// <summary>
    /// Where the editor shows an action's button.
    /// </summary>
    public enum ActionButtonLocation
    {
        Toolbar,
        Menu,
        Context,
        File,
        About,
        Ribbon,
        MainMenu
    }
}
