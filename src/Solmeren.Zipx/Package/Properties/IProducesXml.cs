/*
 * Contract for parts that write themselves to XML and load back from it.
 */
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties
{
	public interface IProducesXml
	{
		XElement GetXml();

        void LoadXml(XElement xml);
    }
}
