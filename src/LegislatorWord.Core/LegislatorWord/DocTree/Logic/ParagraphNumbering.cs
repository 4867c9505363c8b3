using LegislatorWord.DocTree.Logic.Paragraph;
using System.Windows.Forms;


namespace LegislatorWord.DocTree.Logic
{
}
