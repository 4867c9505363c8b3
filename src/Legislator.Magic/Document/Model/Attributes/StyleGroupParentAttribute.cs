/*
 * Attribute that ties a StyleGroup value to its parent group; its text form is the parent group's
 * description, obtained through GetDescription.
 */
using CommonShared.Extensions;
using Legislator.Magic.Document.Model.Enumerations;
using System;

namespace Legislator.Magic.Document.Model.Attributes
{
  [AttributeUsage(AttributeTargets.All)]
  public class StyleGroupParentAttribute : Attribute
  {
    public StyleGroup Group { get; set; }
    public StyleGroupParentAttribute() { }
    public StyleGroupParentAttribute(StyleGroup group) : this()
    {
      Group = group;
    }

    public override string ToString()
    {
      return Group.GetDescription();
    }
  }
}
