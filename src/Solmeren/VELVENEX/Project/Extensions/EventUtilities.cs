/*
 * Uses reflection to find the delegate field behind a field-like event, then either reads its
 * current handlers or sets it to null, removing every subscriber. GetField does the lookup for all
 * three public methods, and GetInvocationList is the throwing form of TryGetInvocationList.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace VELVENEX.Project.Extensions
{
    public static class EventUtilities
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        public static Delegate[] GetInvocationList(string eventName, object obj)
        {
            bool success;
            Delegate[] result = TryGetInvocationList(eventName, obj, out success);
            // A missing field throws InvalidOperationException, but a field with no handlers
            // returns null without throwing.
            if (success)
                return result;
            throw new InvalidOperationException();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        public static Delegate[] TryGetInvocationList(
            string eventName,
            object obj,
            out bool success)
        {
            // success means only that the field was found; the result can still be null when
            // nothing is subscribed.
            success = false;
            if (obj == null)
                throw new ArgumentNullException("obj");
            if (eventName == null)
                throw new ArgumentNullException("eventName");
            FieldInfo eventField = EventUtilities.GetField(eventName, obj.GetType());
            if (eventField == (FieldInfo)null)
                return null;
            success = true;
            // The field holds null while the event has no handlers, so the cast gives null.
            MulticastDelegate eventDelegate = eventField.GetValue(obj) as MulticastDelegate;
            if (eventDelegate == null)
                return null;
            else
                return eventDelegate.GetInvocationList();
        }

        /// <exception cref="ArgumentNullException">Gdy eventName jest null</exception>
        public static bool ClearInvocationList(string eventName, object obj)
        {
            // A null obj returns false, while a null eventName throws.
            if (obj == null)
              return false;
          if (eventName == null)
            throw new ArgumentNullException(nameof(eventName));
          FieldInfo eventField = EventUtilities.GetField(eventName, obj.GetType());
          if (eventField == (FieldInfo)null)
            return false;
          // Setting the field to null removes every handler at once; the object's own add and
          // remove accessors are not called.
          eventField.SetValue(obj, null);

          return true;
        }

        
        private static FieldInfo GetField(string eventName, Type type)
        {
          // The field must have the same name as the event, as the backing field of a field-like
          // event has. FlattenHierarchy affects only static members, so private fields declared in
          // base classes are not found, while protected and public inherited ones are.
          FieldInfo fieldInfo = type.GetField(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
          if (fieldInfo == (FieldInfo) null)
            return null;
          // Only fields whose type is MulticastDelegate or derives from it count; any other field
          // with that name gives null.
          if (fieldInfo.FieldType == typeof (MulticastDelegate))
            return fieldInfo;
          if (fieldInfo.FieldType.IsSubclassOf(typeof (MulticastDelegate)))
            return fieldInfo;
          return null;
        }
    }
}
