/*
 * Holds a collection's id and name as fixed values; Name, CustomName and DisplayName all return
 * the same name. Equality and hashing use only Id, so two instances with the same id but different
 * names count as equal, e.g. as keys in a dictionary or set.
 */
using System;
using DALDADOR.Common.Model;

namespace DALDADOR.Common.LegalActs.Model
{
    public class LegalActSectionCollection : ILegalActCollection
    {
        private int id;
        private string name;

        public int Id 
        {
            get
            {
                return id;
            }
        }
        public string Name 
        {
            get
            {
                return name;
            }
        }

        public string CustomName
        {
            get
            {
                return name;
            }
        }

        public string DisplayName
        {
            get
            {
                return name;
            }
        }

        public LegalActSectionCollection(int id, string name)
        {
            this.name = name;
            this.id = id;
        }
        /// <summary>
        /// For null or any other type it falls back to object.Equals, which is reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is LegalActSectionCollection)
                return ((LegalActSectionCollection)obj).Id == this.Id;
            return base.Equals(obj);
        }

        /// <summary>
        /// The hash is based on Id, so equal collections hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

    }

}
