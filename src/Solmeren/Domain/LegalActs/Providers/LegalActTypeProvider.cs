/*
 * Resolves ILegalActType objects from an act name, a LegalActType value or an integer id. Every
 * path ends in GetLegalActType, which creates a Model.LegalActType on first request and keeps it
 * in a dictionary, so repeated lookups of one type return the same object.
 */
using System;
using System.Collections.Generic;
using Solmeren.Domain.LegalActs.Model;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using LegalActType = CommonShared.Enumerations.LegalActType;

namespace Solmeren.Domain.LegalActs.Providers
{
    public class LegalActTypeProvider : ILegalActTypeProvider
    {
        private readonly Dictionary<LegalActType, ILegalActType> _collection;

        public LegalActTypeProvider()
        {
            _collection = new Dictionary<LegalActType, ILegalActType>();
        }

        /// <summary>
        /// Metoda zwracająca zamierzony rodzaj aktu na podstawie nazwy.
        /// </summary>
        /// <param name="name">Nazwa rodzaju aktu.</param>
        /// <returns>Obiekt ILegalActType.</returns>
        public ILegalActType GetBy(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                foreach (LegalActType enumItem in Enum.GetValues(typeof(LegalActType)))
                {
                    // Compares case-insensitively against five name forms of each type; the first
                    // enum member in Enum.GetValues order with any match is returned, and no match
                    // gives null.
                    if ((name.ToLower() == enumItem.GetDescription().ToLower()) ||
                        (name.ToLower() == enumItem.GetCategory().ToLower()) ||
                        (name.ToLower() == enumItem.GetAccusativeName().ToLower()) ||
                        (name.ToLower() == enumItem.GetAmendmentElementName().ToLower()) ||
                        (name.ToLower() == enumItem.GetAmendmentPluralName().ToLower()))
                    {
                        return GetLegalActType(enumItem);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Metoda zwracająca zamierzony rodzaj aktu na podstawie typu aktu.
        /// </summary>
        /// <param name="type">Nullable <see cref="LegalActType"/>Typ aktu.</param>
        /// <returns>Obiekt ILegalActType.</returns>
        public ILegalActType GetBy(LegalActType? type)
        {
            if (type.HasValue)
            {
                return GetLegalActType(type.Value);
            }
            return null;
        }

        /// <summary>
        /// Metoda zwracająca zamierzony rodzaj aktu na podstawie id (typu aktu).
        /// </summary>
        /// <param name="id">Nullable int.</param>
        /// <returns>Obiekt ILegalActType.</returns>
        public ILegalActType GetBy(int? id)
        {
            if (id.HasValue)
            {
                // The cast accepts any int, including one with no named LegalActType member, and
                // hands it on to GetLegalActType unchanged.
                var type = (LegalActType)id.Value;
                return GetLegalActType(type);
            }
            return null;
        }

        /// <summary>
        /// Creates and stores the model object only when the key is absent; entries are never
        /// removed, so the dictionary holds at most one object per type.
        /// </summary>
        private ILegalActType GetLegalActType(LegalActType item)
        {
            if (!_collection.ContainsKey(item))
            {
                var legalActType = new Model.LegalActType(item);
                _collection.Add(item, legalActType);
            }
            return _collection[item];
        }
    }
}
