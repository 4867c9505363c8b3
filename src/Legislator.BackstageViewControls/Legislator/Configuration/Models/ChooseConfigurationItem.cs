/*
 * Data item describing one configuration file in the chooser. ToString returns Text, so controls
 * that display items through ToString show the built caption, and FileName is recomputed from
 * FilePath on every read.
 */
using System;
using Legislator.Startup;

namespace Legislator.Configuration.Models
{
    public class ChooseConfigurationItem : IChooseConfigurationItem
    {
        #region Properties & Variables

        public string FileName
        {
            get { return this.FilePath.FileGetName(); }
        }

        public string FilePath { get; set; }
        public string Text { get; set; }
        public string VersionText { get; set; }
        public string SkinName { get; set; }

        #endregion

        #region Contructors

        #endregion

        #region Methods

        public override string ToString()
        {
            return this.Text;
        }
        #endregion
    }

}
