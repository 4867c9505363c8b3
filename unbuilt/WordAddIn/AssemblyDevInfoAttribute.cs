/*
 * An assembly-level attribute that carries one free-form string; the parameterless form leaves
 * Info empty, never null.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly)]
public class AssemblyDevInfoAttribute : Attribute {
    public string Info { get; private set; }

    public AssemblyDevInfoAttribute() {
        Info = string.Empty;
    }

    public AssemblyDevInfoAttribute(string info) : this() {
        Info = info;
    }
}
