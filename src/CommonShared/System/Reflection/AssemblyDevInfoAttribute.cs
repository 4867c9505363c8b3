using System.Reflection;


namespace System.Reflection
{
    /// <summary>
    /// Im developping a program i have got tired by do with the AssemblyVersion by building a release... 
    /// If the version number chanches a lot of times, it would break all the effords of backwards compatibility.
    /// This attribut is just information!!! All important information is in version attribute. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyDevInfoAttribute : Attribute
    {
        /// <summary>
        /// Free-form build note, read back by AssemblyInformation.DevInfo.
        /// </summary>
        public string Info
        {
            get;
            private set;
        }
        public AssemblyDevInfoAttribute()
        {
            Info = String.Empty; ;
        }
        public AssemblyDevInfoAttribute(string info) : this()
        {
            Info = info;
        }
    }
}
