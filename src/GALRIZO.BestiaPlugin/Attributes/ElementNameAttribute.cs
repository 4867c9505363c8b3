namespace GALRIZO.BestiaPlugin.Attributes
{
    using System.Reflection;
    using System;

    /// <summary>
    /// Dla załacznika
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ElementNameAttribute : System.Attribute
    {
        #region Fields

        /// <summary>
        /// Domyślny atrybut
        /// </summary>
        public static readonly ElementNameAttribute Default = new ElementNameAttribute();

        /// <summary>
        /// The name
        /// </summary>
        private string name;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// New element name
        /// </summary>
        /// <param name="name"></param>
        public ElementNameAttribute(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Blank element name
        /// </summary>
        public ElementNameAttribute()
            : this(string.Empty)
        {
        }

        #endregion Ctor

        #region Overridden implementations

        /// <summary>
        /// Tests whether the given object instance is equal to this one.
        /// </summary>
        /// <param name="obj">Object instance to compare</param>
        /// <returns>true if they are equal, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Equality and hash code both depend only on Name, keeping them consistent.
            if (obj == this)
                return true;

            ElementNameAttribute other = obj as ElementNameAttribute;
            return (other != null) && other.Name == this.Name;
        }

        /// <summary>
        /// Gets a hash code for this instance.
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Throws if the name was constructed as null.
            return Name.GetHashCode();
        }

        /// <summary>
        /// Returns whether or not this is a default attribute.
        /// </summary>
        /// <returns>True if default, false otherwise</returns>
        public override bool IsDefaultAttribute()
        {
            return this.Equals(Default);
        }

        #endregion Overridden implementations

        #region Properties

        /// <summary>
        /// Current value
        /// </summary>
        public virtual string Name
        {
            get { return NameValue; }
        }

        /// <summary>
        /// Value of attribute
        /// </summary>
        protected string NameValue
        {
            get { return name; }
            set { name = value; }
        }

        #endregion Properties

        /// <summary>
        /// Get document type by name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Type GetDocumentElementType(string name)
        {
            try
            {
                // Searches only the assembly that called this method, so a call from another
                // assembly looks there, not in this one.
                System.Reflection.Assembly ass = Assembly.GetCallingAssembly();
                Type[] types = null;
                try
                {
                    types = ass.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // When some types fail to load, the loaded ones are still searched; the array
                    // can contain nulls for the failed ones.
                    types = ex.Types;
                }

                if (types != null)
                {
                    foreach (var type in types)
                    {
                        // Only concrete classes are candidates; the first one in GetTypes order
                        // carrying a matching name wins.
                        if (type != null && type.IsClass && !type.IsAbstract)
                        {
                            try
                            {
                                // Inherited attributes are not considered, so a subclass must
                                // declare its own name.
                                var atts = (ElementNameAttribute[])type.GetCustomAttributes(typeof(ElementNameAttribute), false);
                                if (atts != null && atts.Length > 0)
                                {
                                    for (int i = 0; i < atts.Length; i++)
                                    {
                                        if (atts[i].Name == name)
                                        {
                                            return type;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Null means no match or a reflection failure; both are swallowed.
            return null;
        }
    }
}
