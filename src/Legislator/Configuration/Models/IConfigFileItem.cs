/*
 * A configuration element that writes itself as XML under ElementName, reads T back, and offers a
 * default.
 */
using System;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{

    public interface IConfigFileItem<T>
        where T: class
    {
        String ElementName { get; }
        XElement GetData();
        T LoadData(XElement e);
        T Default { get; }
    }    
}
