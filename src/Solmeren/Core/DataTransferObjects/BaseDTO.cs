/*
 * Copies values between this data-transfer object and a persistent entity by reflection, matching
 * public properties by name. ToEntity pushes the DTO's values into the entity and FromEntity pulls
 * the entity's values into the DTO. Each property is handled on its own, so one failed copy is
 * logged and does not stop the rest.
 */
using Solmeren.Common.Logger;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Solmeren.Core.DataTransferObjects
{
    [DataContract]
    public abstract class BaseDTO<T> where T : XPRepositoryObject<T>
    {

        public BaseDTO() { }

        public void ToEntity(T entity)
        {
            // The loop uses the runtime type, so properties declared on the concrete DTO subclass
            // are included, not just those of BaseDTO.
            foreach (var property in this.GetType().GetProperties())
            {
                try
                {
                    var entityProperty = entity.GetType().GetProperty(property.Name);
                    // A DTO property with no same-named entity property is skipped silently.
                    if (entityProperty == null)
                        continue;

                    // A type mismatch or a missing setter throws here; the exception is logged and
                    // the loop goes on with the next property.
                    entityProperty.SetValue(entity, property.GetValue(this, null), null);
                }
                catch (Exception ex)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, ex);
                }
            }
        }
        public void FromEntity(T entity)
        {

            foreach (var property in this.GetType().GetProperties())
            {
                try
                {
                    var entityProperty = entity.GetType().GetProperty(property.Name);
                    if (entityProperty == null)
                        continue;

                    // This is the reverse of ToEntity: the entity is read and the DTO is written.
                    property.SetValue(this, entityProperty.GetValue(entity, null), null);
                }
                catch (Exception ex)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, ex);
                }
            }
        }
    }
}
