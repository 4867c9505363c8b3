/*
 * Word versions the editor tells apart. Each member carries a major version number in Description
 * and a dotted form in Category, and both are empty for NotInstalled and None.
 */
namespace VELVENEX.Editor.Word
{
    using System.ComponentModel;

    public enum WordVersion
    {
        [Description("12"), Category("12.0")]
        Word2007 = 0,
        [Category("14.0"), Description("14")]
        Word2010 = 1,
        [Category("15.0"), Description("15")]
        Word2013 = 2,
        [Description("16"), Category("16.0")]
        Word2016 = 3,
        [Description("17"), Category("17.0")]
        Word2019 = 4,
        [Category(""), Description("")]
        NotInstalled = 5,
        [Description(""), Category("")]
        None = 6
    }
}
